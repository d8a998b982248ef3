/*
 * Checks the main form right after it opens with the data files as they are: the 240x320 layout,
 * settings read from Config.xml, and level one with 5 by 6 breakable bricks all standing. Exactly
 * one of them is a super brick, at row 3, column 2.
 */
using Xunit;

namespace BreakMyBricks.Tests
{
    public class StartTests
    {
        [Fact]
        public void MainWindowReadsTheSettingsAndLaysOutLevelOne()
        {
            using (frmMain form = Game.Show())
            {
                Assert.Equal(ScreenResolution.R240x320, form.CurrentScreenResolution);
                Assert.Equal(128, BaseClass.MyConfig.TopBlue);
                Assert.Equal("LightSkyBlue", BaseClass.MyConfig.BottomColor);
                Assert.Equal(5, form.BrickArray.GetLength(0));
                Assert.Equal(6, form.BrickArray.GetLength(1));
                int super = 0;
                foreach (Brick b in form.BrickArray)
                {
                    Assert.True(b.isVisible && b.CanBeDestroyed);
                    if (b.SuperBrick) super++;
                }
                Assert.Equal(1, super);
                Assert.True(form.BrickArray[3, 2].SuperBrick);
                Assert.Equal("Score: 0 - Balls: 3", form.Text);
            }
        }
    }
}
