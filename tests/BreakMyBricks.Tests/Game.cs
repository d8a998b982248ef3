using System;
using System.Reflection;
using System.Windows.Forms;
using BreakMyBricks.Classes;

namespace BreakMyBricks.Tests
{
    /// <summary>
    /// Drives the main form as the program does: its menu, and one repaint for each game tick.
    /// </summary>
    static class Game
    {
        public static frmMain Show()
        {
            frmMain form = new frmMain();
            form.Show();
            Application.DoEvents();
            return form;
        }

        /// <summary>
        /// Clicks Menu > New Game, then stops the game timer so that the test makes each tick.
        /// </summary>
        public static void NewGame(frmMain form)
        {
            form.Menu.MenuItems[0].MenuItems[0].PerformClick();
            form.GamePaused.Enabled = false;
        }

        /// <summary>
        /// One tick of the game timer: a repaint, which runs one game step and draws it.
        /// </summary>
        public static void Tick(frmMain form)
        {
            form.Refresh();
        }

        public static Ball Ball(frmMain form)
        {
            return (Ball)typeof(frmMain).GetField("myBall", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        public static void PutBall(frmMain form, double x, double y, BallDirection direction)
        {
            Ball(form).Position.X = x;
            Ball(form).Position.Y = y;
            form.CurrentBallDirection = direction;
        }

        /// <summary>
        /// Runs the action while a timer answers OK to every modal dialog that opens over the main
        /// form, and returns the titles of those dialogs.
        /// </summary>
        public static string[] AnsweringDialogs(Action action)
        {
            var titles = new System.Collections.Generic.List<string>();
            using (Timer closer = new Timer())
            {
                closer.Interval = 100;
                closer.Tick += delegate
                {
                    Form[] open = new Form[Application.OpenForms.Count];
                    ((System.Collections.ICollection)Application.OpenForms).CopyTo(open, 0);
                    foreach (Form f in open)
                    {
                        if (f.Modal)
                        {
                            titles.Add(f.Text);
                            f.DialogResult = DialogResult.OK;
                        }
                    }
                };
                closer.Start();
                action();
            }
            return titles.ToArray();
        }
    }
}
