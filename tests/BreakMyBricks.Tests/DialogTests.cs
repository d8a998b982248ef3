/*
 * Tests the high-score, configuration, about and exit dialogs as a player reaches them from the
 * main form. Most tests swap a data file through Game.WithDataFile, which puts it back afterwards.
 * They then open a dialog from the menu or by ending a game inside Game.AnsweringDialogs. The
 * answer callback only reads the dialog's controls by name and closes it through a menu item. All
 * assertions run after the dialog has gone, on the values the callback kept in local variables.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace BreakMyBricks.Tests
{
    public class DialogTests
    {
        /// <summary>
        /// Five players in descending order, 100, 90, 80, 70 and 10, with MinValue equal to the
        /// lowest score. Tests derive other tables from it with string Replace.
        /// </summary>
        const string DefaultScores = "<HighScores><Player1Score>100</Player1Score><Player1Name>Player1</Player1Name>" +
            "<Player2Score>90</Player2Score><Player2Name>Player2</Player2Name><Player3Score>80</Player3Score>" +
            "<Player3Name>Player3</Player3Name><Player4Score>70</Player4Score><Player4Name>Player4</Player4Name>" +
            "<Player5Score>10</Player5Score><Player5Name>Player5</Player5Name><MinValue>10</MinValue></HighScores>";

        /// <summary>
        /// Returns the list box entries as displayed text in their shown order, such as "Player1
        /// (100)".
        /// </summary>
        static string[] Items(Form f)
        {
            return ((ListBox)f.Controls["listBox1"]).Items.Cast<object>().Select(o => o.ToString()).ToArray();
        }

        /// <summary>
        /// True only when all three entry controls are visible. It is not the negation of
        /// EntryHidden, so a mixed state fails both checks.
        /// </summary>
        static bool EntryShown(Form f)
        {
            return f.Controls["lblName"].Visible && f.Controls["txtName"].Visible && f.Controls["btnAdd"].Visible;
        }

        static bool EntryHidden(Form f)
        {
            return !f.Controls["lblName"].Visible && !f.Controls["txtName"].Visible && !f.Controls["btnAdd"].Visible;
        }

        /// <summary>
        /// Types the name and clicks Add, as a player would.
        /// </summary>
        static void AddName(Form f, string name)
        {
            f.Controls["txtName"].Text = name;
            ((Button)f.Controls["btnAdd"]).PerformClick();
        }

        [Fact]
        public void HighScoresListBestFirstAndReset()
        {
            // Player1 drops to 30 and Player3 rises to 95, so the file is no longer in order. The
            // expected list shows the table sorted best first once loaded.
            string scores = DefaultScores.Replace(">100<", ">30<").Replace(">80<", ">95<");
            Game.WithDataFile("HighScores.xml", scores, delegate
            {
                using (frmMain form = Game.Show())
                {
                    string[] shown = null, reset = null;
                    string[] titles = Game.AnsweringDialogs(delegate { Game.ClickMenu(form, "High Scores"); }, delegate (Form f)
                    {
                        shown = Items(f);
                        // The second menu item resets the table and the first closes the dialog.
                        // The reset list matches DefaultScores, and the file is checked below to
                        // hold it too.
                        f.Menu.MenuItems[1].PerformClick();
                        reset = Items(f);
                        f.Menu.MenuItems[0].PerformClick();
                    });
                    Assert.Equal(new[] { "High Scores" }, titles);
                    Assert.Equal(new[] { "Player3 (95)", "Player2 (90)", "Player4 (70)", "Player1 (30)", "Player5 (10)" }, shown);
                    Assert.Equal(new[] { "Player1 (100)", "Player2 (90)", "Player3 (80)", "Player4 (70)", "Player5 (10)" }, reset);
                    Assert.Contains("<Player1Score>100</Player1Score>", File.ReadAllText(Game.DataFile("HighScores.xml")));
                    // The title still shows the opening score and balls, so viewing the table
                    // started no game.
                    Assert.Equal("Score: 0 - Balls: 3", form.Text);
                }
            });
        }

        [Fact]
        public void GameEndsWithANewHighScoreEntered()
        {
            // A score of 85 with no balls left ends the game on the next tick. 85 is above
            // MinValue 10, so the entry controls must be shown.
            Game.WithDataFile("HighScores.xml", DefaultScores, delegate
            {
                using (frmMain form = Game.Show())
                {
                    Game.NewGame(form);
                    form.Score = 85;
                    form.Balls = 0;
                    bool shown = false, hidden = false;
                    string[] list = null;
                    Game.AnsweringDialogs(delegate { Game.Tick(form); }, delegate (Form f)
                    {
                        shown = EntryShown(f);
                        AddName(f, "Ann");
                        list = Items(f);
                        hidden = EntryHidden(f);
                        f.Menu.MenuItems[0].PerformClick();
                    });
                    Assert.True(shown);
                    Assert.True(hidden);
                    // Ann goes between 90 and 80, and Player5 (10) falls off, so the table keeps
                    // five entries. MinValue follows the new lowest score, 70.
                    Assert.Equal(new[] { "Player1 (100)", "Player2 (90)", "Ann (85)", "Player3 (80)", "Player4 (70)" }, list);
                    Assert.Contains("<MinValue>70</MinValue>", File.ReadAllText(Game.DataFile("HighScores.xml")));
                    Assert.Equal("Game Over", form.Text);
                }
            });
        }

        [Fact]
        public void HighScoreEntryRanksAheadOfATieAndOnlyAboveTheLowest()
        {
            Game.WithDataFile("HighScores.xml", DefaultScores, delegate
            {
                // 90 ties Player2, and the new entry is expected to rank ahead of the existing
                // one.
                using (frmHighScores f = new frmHighScores(90))
                {
                    f.Show();
                    AddName(f, "Tie");
                    Assert.Equal(new[] { "Player1 (100)", "Tie (90)", "Player2 (90)", "Player3 (80)", "Player4 (70)" }, Items(f));
                }
                // The file written by the first dialog stays in place for the rest of this test,
                // so MinValue is now 70.
                Assert.Contains("<MinValue>70</MinValue>", File.ReadAllText(Game.DataFile("HighScores.xml")));

                // A score equal to MinValue 70 is not enough to enter a name. The form stays open
                // with its entry controls hidden.
                using (frmHighScores f = new frmHighScores(70))
                {
                    f.Show();
                    // Lets pending messages run so the checks see the form after it has finished
                    // showing.
                    Application.DoEvents();
                    Assert.True(f.Visible);
                    Assert.True(EntryHidden(f));
                }

                // Below MinValue the table closes by itself when the game ends.
                using (frmMain form = Game.Show())
                {
                    Game.NewGame(form);
                    form.Score = 50;
                    form.Balls = 0;
                    // Titles are empty because no modal dialog was still open when the timer
                    // looked. A score of 50 is below the MinValue of 70 left by the entry above.
                    string[] titles = Game.AnsweringDialogs(delegate { Game.Tick(form); }, delegate (Form f) { f.Close(); });
                    Assert.Empty(titles);
                    Assert.Equal("Game Over", form.Text);
                }
            });
        }

        [Fact]
        public void ConfigurationShowsAndSavesTheSettings()
        {
            // The file beside the program is used as it is, so the shown values below are its
            // settings.
            Game.WithDataFile("Config.xml", null, delegate
            {
                using (frmMain form = Game.Show())
                {
                    string[] shown = null;
                    int topItems = 0, bottomItems = 0;
                    Game.AnsweringDialogs(delegate { Game.ClickMenu(form, "Configuration"); }, delegate (Form f)
                    {
                        ComboBox top = (ComboBox)f.Controls["cboTop"];
                        shown = new[] { f.Controls["cboSound"].Text, f.Controls["cboVibrate"].Text,
                            ((TrackBar)f.Controls["trackBar1"]).Value.ToString(), top.Text, f.Controls["cboBottom"].Text };
                        // Both colour lists are expected to hold every named colour. The count is
                        // taken by reflection over the static Color properties of Color.
                        topItems = top.Items.Count;
                        bottomItems = ((ComboBox)f.Controls["cboBottom"]).Items.Count;
                        top.SelectedIndex = top.FindStringExact("Red");
                        ((ComboBox)f.Controls["cboVibrate"]).SelectedIndex = 0;
                        f.Menu.MenuItems[0].PerformClick();
                    });
                    Assert.Equal(new[] { "Yes", "No", "100", "Navy", "LightSkyBlue" }, shown);
                    int named = typeof(Color).GetProperties(BindingFlags.Public | BindingFlags.Static).Count(p => p.PropertyType == typeof(Color));
                    Assert.Equal(named, topItems);
                    Assert.Equal(named, bottomItems);

                    string saved = File.ReadAllText(Game.DataFile("Config.xml"));
                    Assert.Contains("<Vibrate>1</Vibrate>", saved);
                    Assert.Contains("<TopColor>Red</TopColor>", saved);
                    // The chosen colour is saved with its components as well as its name; Red
                    // gives TopColorR 255.
                    Assert.Contains("<TopColorR>255</TopColorR>", saved);
                    Assert.True(BaseClass.MyConfig.Vibrate);
                    // The main form takes the new top colour as soon as the dialog closes, without
                    // restarting.
                    Assert.Equal(Color.FromArgb(255, 0, 0), form.TopColor);

                    // The main window is painted again with red at the top of its gradient.
                    Application.DoEvents();
                    using (Bitmap screen = new Bitmap(1, 1))
                    using (Graphics g = Graphics.FromImage(screen))
                    {
                        // Reads one screen pixel near the top of the client area. For this, the
                        // form must be on screen and uncovered.
                        g.CopyFromScreen(form.PointToScreen(new Point(100, 52)), Point.Empty, new Size(1, 1));
                        Assert.True(screen.GetPixel(0, 0).R > 200);
                    }
                }
            });
        }

        [Fact]
        public void SettingsReadOnlyOneAsOnAndAnUnknownColourAsTheFirst()
        {
            // The file gives "true" and "yes" for the two switches, 250 for the vibrate time, and
            // a colour name that does not exist.
            Game.WithDataFile("Config.xml", Game.Config("true", "250", "yes", "NoSuchColour"), delegate
            {
                using (frmConfigure f = new frmConfigure())
                {
                    f.Show();
                    // Only "1" is read as on, so both "true" and "yes" come out as off.
                    Assert.False(BaseClass.MyConfig.Vibrate);
                    Assert.False(BaseClass.MyConfig.Sound);
                    Assert.Equal("No", f.Controls["cboVibrate"].Text);
                    Assert.Equal("No", f.Controls["cboSound"].Text);
                    Assert.Equal(250, ((TrackBar)f.Controls["trackBar1"]).Value);
                    // An unknown colour name selects the first entry of the list.
                    Assert.Equal(0, ((ComboBox)f.Controls["cboTop"]).SelectedIndex);
                    Assert.Equal("White", f.Controls["cboBottom"].Text);
                }
            });
        }

        [Fact]
        public void AboutShowsTheGameOnTheConfiguredGradient()
        {
            // No data file is swapped in, so the gradient uses the configured Navy and
            // LightSkyBlue.
            using (frmMain form = Game.Show())
            {
                Bitmap picture = null;
                bool hasImage = false;
                string[] titles = Game.AnsweringDialogs(delegate { Game.ClickMenu(form, "About"); }, delegate (Form f)
                {
                    hasImage = ((PictureBox)f.Controls["picLorlatia"]).Image != null;
                    picture = new Bitmap(f.ClientSize.Width, f.ClientSize.Height);
                    f.DrawToBitmap(picture, new Rectangle(Point.Empty, f.ClientSize));
                    f.Menu.MenuItems[0].PerformClick();
                });
                Assert.Equal(new[] { "Break My Bricks 2" }, titles);
                Assert.True(hasImage);
                // A pixel near the top-right corner must be mostly blue with little red, as Navy
                // is. The bottom-left pixel must be light, with strong blue, as LightSkyBlue is.
                Color top = picture.GetPixel(picture.Width - 5, 1);
                Assert.True(top.B > 100 && top.R < 30, top.ToString());
                Color bottom = picture.GetPixel(5, picture.Height - 2);
                Assert.True(bottom.R > 100 && bottom.B > 200, bottom.ToString());
                // Pure white appears in neither gradient colour. More than 100 white pixels in the
                // top-left 200 by 150 area therefore come from what is drawn over the gradient.
                int white = 0;
                for (int y = 0; y < 150; y++)
                    for (int x = 0; x < 200; x++)
                        if (picture.GetPixel(x, y).ToArgb() == Color.White.ToArgb()) white++;
                Assert.True(white > 100);
                picture.Dispose();
            }
        }

        [Fact]
        public void ExitClosesTheGame()
        {
            // No using block, because Exit is expected to dispose the form itself.
            frmMain form = Game.Show();
            Game.ClickMenu(form, "Exit");
            Assert.True(form.IsDisposed);
        }

        [Fact]
        public void MenuActionVibratesWhenVibrateIsOn()
        {
            TextWriter console = Console.Out;
            StringWriter led = new StringWriter();
            // Vibrate is "1" with a time of 30, so starting a game is expected to flash the LED
            // once.
            Game.WithDataFile("Config.xml", Game.Config("1", "30", "1", "Navy"), delegate
            {
                using (frmMain form = Game.Show())
                {
                    // Standard output is captured only while New Game runs, because the LED writes
                    // there. The finally block restores the console even if the click throws.
                    Console.SetOut(led);
                    try
                    {
                        Game.NewGame(form);
                    }
                    finally
                    {
                        Console.SetOut(console);
                    }
                }
            });
            // The exact text requires one On followed by one Off for LED 1, both before New Game
            // returned.
            Assert.Equal("LED 1 On" + Environment.NewLine + "LED 1 Off" + Environment.NewLine, led.ToString());
        }
    }
}
