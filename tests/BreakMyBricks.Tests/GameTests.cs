/*
 * Plays the game step by step. Game.NewGame stops the timer, so each Game.Tick repaint runs
 * exactly one game step. Tests place the ball with Game.PutBall, set the form's public state
 * directly, and assert on ball direction, position, score, balls, level and bricks. The
 * coordinates assume the 240 by 320 layout that StartTests checks for.
 */
using System.Windows.Forms;
using BreakMyBricks.Classes;
using Xunit;

namespace BreakMyBricks.Tests
{
    public class GameTests
    {
        [Fact]
        public void NewGameBreaksABrickAndScores()
        {
            using (frmMain form = Game.Show())
            {
                Game.NewGame(form);
                Assert.Equal("Score: 0 - Balls: 3", form.Text);
                // The bound of 500 ticks ends a run that never scores instead of looping forever.
                for (int i = 0; i < 500 && form.Score == 0; i++)
                {
                    // The player keeps the paddle under the ball.
                    form.PaddlePosition = Game.Ball(form).Position.X - form.PaddleWidth / 2;
                    Game.Tick(form);
                }
                // The first brick scores 10, costs no ball, and is the only one hidden.
                Assert.Equal(10, form.Score);
                Assert.Equal(3, form.Balls);
                Assert.Equal("Score: 10 - Balls: 3", form.Text);
                int hidden = 0;
                foreach (Brick b in form.BrickArray) if (!b.isVisible) hidden++;
                Assert.Equal(1, hidden);
            }
        }

        [Fact]
        public void PaddleSendsTheBallByWhereItIsHit()
        {
            using (frmMain form = Game.Show())
            {
                Game.NewGame(form);
                form.PaddlePosition = 100;
                // The paddle spans 100 to 140 at the bottom of the client area; the ball is 10 wide.
                double top = form.ClientSize.Height - form.PaddlePicture.Height;
                // With the ball 10 wide, these lefts give the spans 92-102, 131-141, 115-125 and
                // 100-110. The first overlaps the paddle's left end, the second its right end, the
                // third its middle and the fourth its left part. These are expected to give Left,
                // Right, Straight and Normal.
                double[] lefts = { 92, 131, 115, 100 };
                BallDirection[] expected = { BallDirection.Left, BallDirection.Right, BallDirection.Straight, BallDirection.Normal };
                for (int i = 0; i < lefts.Length; i++)
                {
                    Game.PutBall(form, lefts[i], top, BallDirection.Normal);
                    // bVertical is set true before the tick and expected false after. The ball
                    // must also end more than 10 above the paddle top, so it has turned back up.
                    form.bVertical = true;
                    Game.Tick(form);
                    Assert.Equal(expected[i], form.CurrentBallDirection);
                    Assert.False(form.bVertical);
                    Assert.True(Game.Ball(form).Position.Y < top - 10);
                }

                // Beside the paddle the ball goes on down.
                Game.PutBall(form, 20, top, BallDirection.Normal);
                form.bVertical = true;
                Game.Tick(form);
                Assert.True(form.bVertical);
            }
        }

        [Fact]
        public void BallBouncesOffTheWalls()
        {
            using (frmMain form = Game.Show())
            {
                Game.NewGame(form);
                // The ball is past the left wall moving Left. After one tick it is expected to
                // move Right and stand at X 15.
                Game.PutBall(form, -5, 150, BallDirection.Left);
                Game.Tick(form);
                Assert.Equal(BallDirection.Right, form.CurrentBallDirection);
                Assert.Equal(15, Game.Ball(form).Position.X);

                // At 235 it is past the right side moving Right; it is expected to turn Left at X
                // 215.
                Game.PutBall(form, 235, 150, BallDirection.Right);
                Game.Tick(form);
                Assert.Equal(BallDirection.Left, form.CurrentBallDirection);
                Assert.Equal(230 - 15, Game.Ball(form).Position.X);

                // Clear the column above the ball so that it reaches the top.
                for (int row = 0; row < form.BrickRows; row++) form.BrickArray[row, 2].isVisible = false;
                // The ball is above the top moving straight up, with bVertical false. It is
                // expected to turn to Normal with bVertical true at Y 5, with no brick hit, so the
                // score stays 0.
                Game.PutBall(form, 85, -5, BallDirection.Straight);
                form.bVertical = false;
                Game.Tick(form);
                Assert.Equal(BallDirection.Normal, form.CurrentBallDirection);
                Assert.True(form.bVertical);
                Assert.Equal(5, Game.Ball(form).Position.Y);
                Assert.Equal(0, form.Score);
            }
        }

        [Fact]
        public void LosingTheLastBallEndsTheGame()
        {
            using (frmMain form = Game.Show())
            {
                Game.NewGame(form);
                form.Score = 40;
                form.Balls = 2;
                // Y 315 is at the bottom of the 320-high area, below the paddle row. One ball is
                // lost, the game goes on, and the ball is put back above Y 200.
                Game.PutBall(form, 100, 315, BallDirection.Normal);
                Game.Tick(form);
                Assert.Equal(1, form.Balls);
                Assert.False(form.GameOver);
                Assert.True(Game.Ball(form).Position.Y < 200);

                form.Balls = 1;
                Game.PutBall(form, 100, 315, BallDirection.Normal);
                // With one ball left, the first tick takes it to 0. Within the two ticks the game
                // ends and opens High Scores, which the timer answers with OK. The score of 40 is
                // above the default MinValue of 10.
                string[] dialogs = Game.AnsweringDialogs(delegate
                {
                    Game.Tick(form);
                    Assert.Equal(0, form.Balls);
                    Game.Tick(form);
                });
                Assert.Equal(new[] { "High Scores" }, dialogs);
                Assert.True(form.GameOver);
                // Game over stops the timer and clears the score.
                Assert.False(form.GameTimer.Enabled);
                Assert.Equal(0, form.Score);
                Assert.Equal("Game Over", form.Text);
            }
        }

        /// <summary>
        /// Hides every breakable brick that is not a super brick, then ticks once so the game
        /// notices the cleared level. Unbreakable and super bricks are left standing.
        /// </summary>
        static void ClearLevel(frmMain form)
        {
            foreach (Brick b in form.BrickArray)
                if (b.CanBeDestroyed && !b.SuperBrick) b.isVisible = false;
            Game.Tick(form);
        }

        [Fact]
        public void ClearedLevelsLoadTheNextUntilTheFreeVersionEnds()
        {
            using (frmMain form = Game.Show())
            {
                Game.NewGame(form);
                Assert.True(form.FreeGame);
                ClearLevel(form);
                Assert.Equal(2, form.Level);
                // Level 2 is laid out afresh: a super brick at row 2, column 2, an unbreakable one
                // beside it, and the top-left brick standing again.
                Assert.True(form.BrickArray[2, 2].SuperBrick);
                Assert.False(form.BrickArray[2, 1].CanBeDestroyed);
                Assert.True(form.BrickArray[0, 0].isVisible);

                // Red and super bricks left standing do not hold the level back.
                ClearLevel(form);
                Assert.Equal(3, form.Level);
                Assert.False(form.BrickArray[3, 2].CanBeDestroyed);

                // Clearing level 3 is expected to open Game Over and then High Scores, in that
                // order. Level reaches 4 and the free game is over.
                string[] dialogs = Game.AnsweringDialogs(delegate { ClearLevel(form); });
                Assert.Equal(new[] { "Game Over", "High Scores" }, dialogs);
                Assert.Equal(4, form.Level);
                Assert.True(form.GameOver);
                Assert.Equal("Game Over", form.Text);
            }
        }

        [Fact]
        public void BricksScoreByKindAndTheSuperBrickGivesSuperPowers()
        {
            using (frmMain form = Game.Show())
            {
                Game.NewGame(form);
                // Clears level 1 so that level 2's unbreakable and super bricks are in place.
                ClearLevel(form);
                Brick[,] bricks = form.BrickArray;

                // Red brick at row 2, column 1: it stays, and scores nothing.
                Game.PutBall(form, 55, 25, BallDirection.Normal);
                Game.Tick(form);
                Assert.True(bricks[2, 1].isVisible);
                Assert.Equal(0, form.Score);

                // Green super brick at row 2, column 2.
                Game.PutBall(form, 95, 25, BallDirection.Normal);
                Game.Tick(form);
                Assert.True(form.SuperPowers);
                Assert.True(bricks[2, 2].isVisible);
                // The super brick scores 50 and stays visible.
                Assert.Equal(50, form.Score);

                // With super powers a brick scores 20 and the ball keeps going up through it.
                Game.PutBall(form, 5, 2, BallDirection.Normal);
                form.bVertical = false;
                Game.Tick(form);
                Assert.False(bricks[0, 0].isVisible);
                Assert.False(form.bVertical);
                // 50 plus 20 for the top-left brick gives 70.
                Assert.Equal(70, form.Score);
                Assert.Equal("Score: 70 - Balls: 3", form.Text);
            }
        }

        [Fact]
        public void NewOrientationStartsANewPausedGame()
        {
            using (frmMain form = Game.Show())
            {
                Game.NewGame(form);
                ClearLevel(form);
                form.Score = 30;
                // Setting the orientation is expected to reset everything: level 1, score 0, timer
                // stopped, and a full 5 by 6 brick layout with every brick standing.
                form.CurrentOrientation = BaseClass.ScreenOrientationEnums.Landscape;
                Assert.Equal(1, form.Level);
                Assert.Equal(0, form.Score);
                Assert.False(form.GameTimer.Enabled);
                Assert.Equal(5, form.BrickArray.GetLength(0));
                Assert.Equal(6, form.BrickArray.GetLength(1));
                foreach (Brick b in form.BrickArray) Assert.True(b.isVisible);
                Assert.Equal("Score: 0 - Balls: 3", form.Text);
            }
        }
    }
}
