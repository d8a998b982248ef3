using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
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
            ClickMenu(form, "New Game");
            form.GameTimer.Enabled = false;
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
        /// Runs the action while a timer answers each modal dialog that opens over the main form,
        /// once: with the given answer, which must close it, or else with OK. Returns the titles of
        /// those dialogs.
        /// </summary>
        public static string[] AnsweringDialogs(Action action, Action<Form> answer = null)
        {
            List<Form> seen = new List<Form>();
            List<string> titles = new List<string>();
            using (Timer closer = new Timer())
            {
                closer.Interval = 100;
                closer.Tick += delegate
                {
                    Form[] open = new Form[Application.OpenForms.Count];
                    ((ICollection)Application.OpenForms).CopyTo(open, 0);
                    foreach (Form f in open)
                    {
                        if (f.Modal && !seen.Contains(f))
                        {
                            seen.Add(f);
                            titles.Add(f.Text);
                            if (answer != null) answer(f);
                            else f.DialogResult = DialogResult.OK;
                        }
                    }
                };
                closer.Start();
                action();
            }
            return titles.ToArray();
        }

        public static void ClickMenu(frmMain form, string text)
        {
            foreach (MenuItem item in form.Menu.MenuItems[0].MenuItems.Cast<MenuItem>().Concat(form.Menu.MenuItems.Cast<MenuItem>()))
                if (item.Text == text) item.PerformClick();
        }

        /// <summary>
        /// Runs the action with the data file beside the program holding the given text (or as it
        /// is, for null), then puts the file back as it was.
        /// </summary>
        public static void WithDataFile(string name, string text, Action action)
        {
            string path = DataFile(name);
            string kept = File.ReadAllText(path);
            try
            {
                if (text != null) File.WriteAllText(path, text);
                action();
            }
            finally
            {
                File.WriteAllText(path, kept);
            }
        }

        public static string DataFile(string name)
        {
            return Path.Combine(Path.GetDirectoryName(new Uri(typeof(frmMain).Assembly.CodeBase).LocalPath), name);
        }

        public static string Config(string vibrate, string vibrateTime, string sound, string topColor)
        {
            return "<Configuration><Vibrate>" + vibrate + "</Vibrate><VibrateTime>" + vibrateTime +
                "</VibrateTime><Sound>" + sound + "</Sound><TopColor>" + topColor +
                "</TopColor><TopColorR>0</TopColorR><TopColorG>0</TopColorG><TopColorB>128</TopColorB>" +
                "<BottomColor>White</BottomColor><BottomColorR>255</BottomColorR><BottomColorG>255</BottomColorG>" +
                "<BottomColorB>255</BottomColorB></Configuration>";
        }
    }
}
