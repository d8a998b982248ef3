/*
 * Shows the five best scores kept in HighScores.xml beside the executable and, when built with a
 * new score, lets the player add a name to the table. Each display pass reloads the file into a
 * Winners object, copies it into myScoreList and sorts that list by descending score for the list
 * box. Adding a name merges the new score into that sorted list, rewrites the whole file and
 * reloads it, so the list box shows what was saved. ShowHighScores must run before InsertScore,
 * since the merge reads the five entries it leaves in myScoreList.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

using System.IO;
using System.Reflection;


namespace BreakMyBricks
{
    public class frmHighScores : System.Windows.Forms.Form
    {
        /// <summary>
        /// Replaced by a new Winners instance on every LoadHighScores call, both at construction
        /// and on each ShowHighScores.
        /// </summary>
        public Winners wins;


        /// <summary>
        /// Zero means the form was opened only to view the table, and the Load handler then skips
        /// its close check.
        /// </summary>
        public int NewHighScore
        {
            set { _newHighScore = value; }
            get { return _newHighScore; }
        }
        public string CurrentApplicationPath
        {
            get { return Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().GetName().CodeBase).LocalPath); }
        }
        /// <summary>
        /// Ranked entries, highest first, as last built by ShowHighScores; InsertScore reads
        /// exactly five of them and rebuilds SavedScoreList on each call.
        /// </summary>
        List<Scores> myScoreList = new List<Scores>();
        List<Scores> SavedScoreList = new List<Scores>();
        private int _newHighScore = 0;
        private MainMenu mainMenu1;
        private MenuItem menuItem1;
        private ListBox listBox1;
        private Label lblName;
        private TextBox txtName;
        private Button btnAdd;
        private MenuItem menuItem2;
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// The file is read here, so a missing HighScores.xml makes construction throw from
        /// XmlDocument.Load, and a missing element or non-numeric score text throws while the
        /// fields are read.
        /// </summary>
        public frmHighScores()
        {
            InitializeComponent();
            LoadHighScores();
        }
        /// <summary>
        /// Chaining to this() loads wins first, which the MinValue comparison needs. A score equal
        /// to MinValue neither reveals the name controls nor makes the Load handler close the form,
        /// so it only shows the table.
        /// </summary>
        public frmHighScores(int iHighScore)
            : this()
        {

            NewHighScore = iHighScore;
            if (iHighScore > wins.MinValue)
            {

                lblName.Visible = true;
                btnAdd.Visible = true;
                txtName.Visible = true;
            }
        }
        /// <summary>
        /// Merges NewHighScore into the five ranked entries and keeps the top five. Strictly higher
        /// entries are copied first; at the first entry that is not higher, the new score goes in,
        /// then that entry, and the Count checks stop at five, dropping the lowest. With 100, 90,
        /// 80, 70, 10 and a new 85 the table becomes 100, 90, 85, 80, 70. A tie goes above the old
        /// score: a new 90 gives 100, 90 (new), 90, 80, 70.
        /// </summary>
        private void InsertScore()
        {
            bool newScoreInserted = false;
            myScoreList.Sort(delegate(Scores p1, Scores p2)
            {
                return (p2.Score.CompareTo(p1.Score));
            });
            SavedScoreList.Clear();
            for (int i = 0; i < 5; i++)
            {
                if (myScoreList[i].Score > NewHighScore)
                {
                    SavedScoreList.Add(new Scores(myScoreList[i].Name, myScoreList[i].Score));
                }
                else
                {
                    if (newScoreInserted == false)
                    {
                        SavedScoreList.Add(new Scores(txtName.Text, NewHighScore));
                        if (SavedScoreList.Count < 5)
                        {
                            SavedScoreList.Add(new Scores(myScoreList[i].Name, myScoreList[i].Score));
                           
                        }
                        newScoreInserted = true;
                        // Skips the entry just copied, so the add below takes the next one in the
                        // same pass. When insertion happens at i = 4, i becomes 5 but the Count
                        // check is already false, so index 5 is never read.
                        i = i + 1;
                    }
                    if (SavedScoreList.Count < 5)
                    {
                        SavedScoreList.Add(new Scores(myScoreList[i].Name, myScoreList[i].Score));
                    }
                }
            }
            // With five input entries the merge yields exactly five, which WriteScores needs
            // because it indexes 0 to 4.
            WriteScores(SavedScoreList);


        }
        /// <summary>
        /// Rewrites the whole file in rank order, each rank's score then name, and sets MinValue to
        /// the fifth score, so the next qualifying score must beat the current fifth place.
        /// </summary>
        private void WriteScores(List<Scores> SavedScoreList)
        {
           
            XmlDocument xDoc = new XmlDocument();
            //Create an XML node
            XmlElement xElement = xDoc.CreateElement("HighScores");
            //AppendChild to add the node to the document
            xDoc.AppendChild(xElement);
            //Now create child nodes for the document
            xElement = xDoc.CreateElement("Player1Score");
            xElement.InnerText = SavedScoreList[0].Score.ToString();
            //AppendChild to add node to document
            xDoc.DocumentElement.AppendChild(xElement);

            xElement = xDoc.CreateElement("Player1Name");
            xElement.InnerText = SavedScoreList[0].Name;
            //again AppendChild to add node to document
            xDoc.DocumentElement.AppendChild(xElement);


            xElement = xDoc.CreateElement("Player2Score");
            xElement.InnerText = SavedScoreList[1].Score.ToString();
            //AppendChild to add node to document
            xDoc.DocumentElement.AppendChild(xElement);

            xElement = xDoc.CreateElement("Player2Name");
            xElement.InnerText = SavedScoreList[1].Name;
            //again AppendChild to add node to document
            xDoc.DocumentElement.AppendChild(xElement);



            xElement = xDoc.CreateElement("Player3Score");
            xElement.InnerText = SavedScoreList[2].Score.ToString();
            //AppendChild to add node to document
            xDoc.DocumentElement.AppendChild(xElement);

            xElement = xDoc.CreateElement("Player3Name");
            xElement.InnerText = SavedScoreList[2].Name;
            //again AppendChild to add node to document
            xDoc.DocumentElement.AppendChild(xElement);

            xElement = xDoc.CreateElement("Player4Score");
            xElement.InnerText =SavedScoreList[3].Score.ToString();
            //AppendChild to add node to document
            xDoc.DocumentElement.AppendChild(xElement);

            xElement = xDoc.CreateElement("Player4Name");
            xElement.InnerText = SavedScoreList[3].Name;
            //again AppendChild to add node to document
            xDoc.DocumentElement.AppendChild(xElement);

            xElement = xDoc.CreateElement("Player5Score");
            xElement.InnerText = SavedScoreList[4].Score.ToString();
            //AppendChild to add node to document
            xDoc.DocumentElement.AppendChild(xElement);

            xElement = xDoc.CreateElement("Player5Name");
            xElement.InnerText = SavedScoreList[4].Name;
            //again AppendChild to add node to document
            xDoc.DocumentElement.AppendChild(xElement);

            xElement = xDoc.CreateElement("MinValue");
            xElement.InnerText = SavedScoreList[4].Score.ToString();

            //AppendChild to add node to document
            xDoc.DocumentElement.AppendChild(xElement);
            xDoc.Save(Path.Combine(CurrentApplicationPath, "HighScores.xml"));

        }
        /// <summary>
        /// The first lookup is rooted at HighScores and the rest search the whole document with //,
        /// so element order in the file does not matter.
        /// </summary>
        private void LoadHighScores()
        {
            wins = new Winners();
            XmlDocument xDoc = new XmlDocument();
            // With no resolver, loading fetches no external DTD or entity the file refers to.
            xDoc.XmlResolver = null;
            xDoc.Load(Path.Combine(CurrentApplicationPath, "HighScores.xml"));

            XmlNode dbOptions = xDoc.SelectSingleNode("HighScores/Player1Score");
            wins.P1Score = int.Parse(dbOptions.InnerText);


            dbOptions = xDoc.SelectSingleNode("//Player2Score");
            wins.P2Score = int.Parse(dbOptions.InnerText);
            dbOptions = xDoc.SelectSingleNode("//Player3Score");
            wins.P3Score = int.Parse(dbOptions.InnerText);
            dbOptions = xDoc.SelectSingleNode("//Player4Score");
            wins.P4Score = int.Parse(dbOptions.InnerText);
            dbOptions = xDoc.SelectSingleNode("//Player5Score");
            wins.P5Score = int.Parse(dbOptions.InnerText);


            dbOptions = xDoc.SelectSingleNode("//Player1Name");
            wins.P1Name=dbOptions.InnerText;
            dbOptions = xDoc.SelectSingleNode("//Player2Name");
            wins.P2Name=dbOptions.InnerText;
            dbOptions = xDoc.SelectSingleNode("//Player3Name");
            wins.P3Name=dbOptions.InnerText;
            dbOptions = xDoc.SelectSingleNode("//Player4Name");
            wins.P4Name=dbOptions.InnerText;
            dbOptions = xDoc.SelectSingleNode("//Player5Name");
            wins.P5Name=dbOptions.InnerText;




            dbOptions = xDoc.SelectSingleNode("//MinValue");
            wins.MinValue = int.Parse(dbOptions.InnerText);
        }
        /// <summary>
        /// Reloads from disk rather than reusing wins, so after InsertScore or ResetScores the list
        /// shows what was just saved. Items read as name then bracketed score, for example Player1
        /// (100).
        /// </summary>
        private void ShowHighScores()
        {
            LoadHighScores();
            myScoreList.Clear();
            listBox1.Items.Clear();

            myScoreList.Add(new Scores(wins.P1Name, wins.P1Score));
            myScoreList.Add(new Scores(wins.P2Name, wins.P2Score));
            myScoreList.Add(new Scores(wins.P3Name, wins.P3Score));
            myScoreList.Add(new Scores(wins.P4Name, wins.P4Score));
            myScoreList.Add(new Scores(wins.P5Name, wins.P5Score));
            myScoreList.Sort(delegate(Scores p1, Scores p2)
            {
                return (p2.Score.CompareTo(p1.Score));
            });

            foreach (Scores si in myScoreList)
            {
                listBox1.Items.Add(si.Name + " (" + si.Score + ")");
            }
        }

        private void menuItem1_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// A new score below MinValue closes the form at once, before any name can be entered.
        /// </summary>
        private void frmHighScores_Load(object sender, EventArgs e)
        {
            ShowHighScores();
            //Check For High Scores
            if (NewHighScore != 0 && wins.MinValue > NewHighScore)
            {
                this.Close();
            }
        }

        /// <summary>
        /// Hiding the name controls after saving stops the same score from being added twice from
        /// this form.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            InsertScore();

            ShowHighScores();
            txtName.Text = string.Empty;
            txtName.Visible = false;
            btnAdd.Visible = false;
            lblName.Visible = false;
        }

        private void menuItem2_Click(object sender, EventArgs e)
        {
            ResetScores();
            ShowHighScores();

        }

        /// <summary>
        /// Writes a fixed five-entry table whose MinValue equals the fifth score, 10, matching what
        /// WriteScores would produce for it.
        /// </summary>
        private void ResetScores()
        {

            XmlDocument xDoc = new XmlDocument();
            //Create an XML node
            XmlElement xElement = xDoc.CreateElement("HighScores");
            //AppendChild to add the node to the document
            xDoc.AppendChild(xElement);
            //Now create child nodes for the document
            xElement = xDoc.CreateElement("Player1Score");
            xElement.InnerText = "100" ;
            //AppendChild to add node to document
            xDoc.DocumentElement.AppendChild(xElement);

            xElement = xDoc.CreateElement("Player1Name");
            xElement.InnerText = "Player1";
            //again AppendChild to add node to document
            xDoc.DocumentElement.AppendChild(xElement);


            xElement = xDoc.CreateElement("Player2Score");
            xElement.InnerText = "90";
            //AppendChild to add node to document
            xDoc.DocumentElement.AppendChild(xElement);

            xElement = xDoc.CreateElement("Player2Name");
            xElement.InnerText = "Player2";
            //again AppendChild to add node to document
            xDoc.DocumentElement.AppendChild(xElement);



            xElement = xDoc.CreateElement("Player3Score");
            xElement.InnerText = "80";
            //AppendChild to add node to document
            xDoc.DocumentElement.AppendChild(xElement);

            xElement = xDoc.CreateElement("Player3Name");
            xElement.InnerText ="Player3";
            //again AppendChild to add node to document
            xDoc.DocumentElement.AppendChild(xElement);

            xElement = xDoc.CreateElement("Player4Score");
            xElement.InnerText = "70";
            //AppendChild to add node to document
            xDoc.DocumentElement.AppendChild(xElement);

            xElement = xDoc.CreateElement("Player4Name");
            xElement.InnerText = "Player4";
            //again AppendChild to add node to document
            xDoc.DocumentElement.AppendChild(xElement);

            xElement = xDoc.CreateElement("Player5Score");
            xElement.InnerText ="10";
            //AppendChild to add node to document
            xDoc.DocumentElement.AppendChild(xElement);

            xElement = xDoc.CreateElement("Player5Name");
            xElement.InnerText = "Player5";
            //again AppendChild to add node to document
            xDoc.DocumentElement.AppendChild(xElement);

            xElement = xDoc.CreateElement("MinValue");
            xElement.InnerText = "10";

            //AppendChild to add node to document
            xDoc.DocumentElement.AppendChild(xElement);
            xDoc.Save(Path.Combine(CurrentApplicationPath, "HighScores.xml"));
        }

        #region Windows Forms Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The name label, text box and Add button start hidden; only the score constructor reveals
        /// them, and btnAdd_Click hides them again.
        /// </summary>
        private void InitializeComponent()
        {
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.listBox1 = new System.Windows.Forms.ListBox();
            this.lblName = new System.Windows.Forms.Label();
            this.txtName = new System.Windows.Forms.TextBox();
            this.btnAdd = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.Add(this.menuItem1);
            this.mainMenu1.MenuItems.Add(this.menuItem2);
            // 
            // menuItem1
            // 
            this.menuItem1.Text = "Close";
            this.menuItem1.Click += new System.EventHandler(this.menuItem1_Click);
            // 
            // menuItem2
            // 
            this.menuItem2.Text = "Reset Scores";
            this.menuItem2.Click += new System.EventHandler(this.menuItem2_Click);
            // 
            // listBox1
            // 
            this.listBox1.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Regular);
            this.listBox1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.listBox1.Location = new System.Drawing.Point(12, 3);
            this.listBox1.Name = "listBox1";
            this.listBox1.Size = new System.Drawing.Size(210, 142);
            this.listBox1.TabIndex = 1;
            // 
            // lblName
            // 
            this.lblName.ForeColor = System.Drawing.Color.White;
            this.lblName.Location = new System.Drawing.Point(13, 146);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(137, 17);
            this.lblName.Text = "Enter Your Name:";
            this.lblName.Visible = false;
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(13, 162);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(124, 25);
            this.txtName.TabIndex = 5;
            this.txtName.Visible = false;
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(143, 162);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(75, 20);
            this.btnAdd.TabIndex = 6;
            this.btnAdd.Text = "Add Name";
            this.btnAdd.Visible = false;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // frmHighScores
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.ControlBox = false;
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.listBox1);
            this.Menu = this.mainMenu1;
            this.Name = "frmHighScores";
            this.Text = "High Scores";
            this.Load += new System.EventHandler(this.frmHighScores_Load);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
