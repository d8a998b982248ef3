/*
 * Shows and edits the game settings held in the inherited MyConfig. On load it reads the stored
 * configuration, fills both color lists from the named colors of System.Drawing.Color, then sets
 * each control from MyConfig. The color lists must be filled before a saved color name can be
 * matched to an index. Choosing Close vibrates, copies the controls back into MyConfig, writes it,
 * notifies Changed subscribers with it, and then closes the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using BreakMyBricks;


namespace BreakMyBricks
{
	/// <summary>
	/// Summary description for frmConfigure.
	/// </summary>
	public class frmConfigure : BaseClass
	{
		public delegate void CallBack(Configuration myConfig);
		/// <summary>
		/// Raised after each save, with the updated configuration, so other forms can apply the new
		/// settings.
		/// </summary>
		public event CallBack Changed;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TrackBar trackBar1;
		private System.Windows.Forms.ComboBox cboVibrate;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.ComboBox cboTop;
		private System.Windows.Forms.ComboBox cboBottom;
        private System.Windows.Forms.Label label1;
        private Label label6;
        private ComboBox cboSound;
        /// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public frmConfigure()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            mainMenu1 = new MainMenu();
            menuItem1 = new MenuItem();
            label4 = new Label();
            trackBar1 = new TrackBar();
            cboVibrate = new ComboBox();
            label2 = new Label();
            label3 = new Label();
            label5 = new Label();
            cboTop = new ComboBox();
            cboBottom = new ComboBox();
            label1 = new Label();
            label6 = new Label();
            cboSound = new ComboBox();
            SuspendLayout();
            // 
            // mainMenu1
            // 
            mainMenu1.MenuItems.Add(menuItem1);
            // 
            // menuItem1
            // 
            menuItem1.Text = "Close";
            menuItem1.Click += new System.EventHandler(menuItem1_Click);
            // 
            // label4
            // 
            label4.Location = new System.Drawing.Point(8, 70);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(90, 17);
            label4.Text = "Vibrate Length:";
            // 
            // trackBar1
            // 
            trackBar1.BackColor = Color.Gainsboro;
            trackBar1.Location = new System.Drawing.Point(111, 60);
            trackBar1.Maximum = 1000;
            trackBar1.Name = "trackBar1";
            trackBar1.Size = new System.Drawing.Size(105, 36);
            trackBar1.TabIndex = 17;
            trackBar1.TickFrequency = 100;
            // 
            // cboVibrate
            // 
            cboVibrate.Items.Add("Yes");
            cboVibrate.Items.Add("No");
            cboVibrate.Location = new System.Drawing.Point(111, 33);
            cboVibrate.Name = "cboVibrate";
            cboVibrate.Size = new System.Drawing.Size(100, 26);
            cboVibrate.TabIndex = 15;
            // 
            // label2
            // 
            label2.Location = new System.Drawing.Point(8, 36);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(97, 20);
            label2.Text = "Vibrate:";
            // 
            // label3
            // 
            label3.Location = new System.Drawing.Point(8, 118);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(97, 20);
            label3.Text = "Top Color:";
            // 
            // label5
            // 
            label5.Location = new System.Drawing.Point(8, 145);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(100, 20);
            label5.Text = "Bottom Color:";
            // 
            // cboTop
            // 
            cboTop.Location = new System.Drawing.Point(111, 115);
            cboTop.Name = "cboTop";
            cboTop.Size = new System.Drawing.Size(100, 26);
            cboTop.TabIndex = 49;
            // 
            // cboBottom
            // 
            cboBottom.Location = new System.Drawing.Point(111, 142);
            cboBottom.Name = "cboBottom";
            cboBottom.Size = new System.Drawing.Size(100, 26);
            cboBottom.TabIndex = 50;
            // 
            // label1
            // 
            label1.Location = new System.Drawing.Point(8, 9);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(100, 20);
            label1.Text = "Sound:";
            // 
            // label6
            // 
            label6.Location = new System.Drawing.Point(3, 95);
            label6.Name = "label6";
            label6.Size = new System.Drawing.Size(193, 17);
            label6.Text = "Screen Background Colors";
            // 
            // cboSound
            // 
            cboSound.Items.Add("Yes");
            cboSound.Items.Add("No");
            cboSound.Location = new System.Drawing.Point(111, 6);
            cboSound.Name = "cboSound";
            cboSound.Size = new System.Drawing.Size(100, 26);
            cboSound.TabIndex = 56;
            // 
            // frmConfigure
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            AutoScroll = true;
            BackColor = Color.Gainsboro;
            ClientSize = new System.Drawing.Size(240, 268);
            ControlBox = false;
            Controls.Add(cboSound);
            Controls.Add(label6);
            Controls.Add(cboBottom);
            Controls.Add(cboTop);
            Controls.Add(label4);
            Controls.Add(trackBar1);
            Controls.Add(cboVibrate);
            Controls.Add(label2);
            Controls.Add(label1);
            Controls.Add(label3);
            Controls.Add(label5);
            Menu = mainMenu1;
            Name = "frmConfigure";
            Text = "Configure";
            Load += new System.EventHandler(frmConfigure_Load);
            ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Vibrates first, then saves; SaveConfig returns true on every path, so the form then
		/// closes.
		/// </summary>
		private void menuItem1_Click(object sender, System.EventArgs e)
		{
			vibrateMe();
			if(SaveConfig() ==true)
			{
				Close();	
			}

		}

		private bool SaveConfig()
		{
			// Index 0 is the "Yes" entry added in InitializeComponent.
			if(cboVibrate.SelectedIndex==0)
			{
			MyConfig.Vibrate=true;
			} 	
			else
			{
				MyConfig.Vibrate=false;
			}		
			MyConfig.VibrateTime=trackBar1.Value;
            // A case-insensitive comparison with "yes", so the item text decides the setting.
            MyConfig.Sound = cboSound.SelectedItem.ToString().ToLower() == "yes";
			MyConfig.BottomColor=cboBottom.Text;
			// Each color list item is a ColorBox, so its RGB parts are stored next to the color
			// name.
			MyConfig.BottomBlue=((ColorBox) cboBottom.SelectedItem).Colors.Blue;
			MyConfig.BottomRed=((ColorBox) cboBottom.SelectedItem).Colors.Red;
			MyConfig.BottomGreen=((ColorBox) cboBottom.SelectedItem).Colors.Green;
			MyConfig.TopColor=cboTop.Text;
			MyConfig.TopBlue=((ColorBox) cboTop.SelectedItem).Colors.Blue;
			MyConfig.TopRed=((ColorBox) cboTop.SelectedItem).Colors.Red;
			MyConfig.TopGreen=((ColorBox) cboTop.SelectedItem).Colors.Green;
			WriteConfiguration(MyConfig); 
			// Subscribers get the configuration only after it has been written.
			if (Changed != null) Changed(MyConfig);
			return true;

		}

		private void frmConfigure_Load(object sender, System.EventArgs e)
		{
			LoadConfiguration();
			LoadColorBoxes();
			if(MyConfig.Vibrate==true)
			{
				cboVibrate.SelectedIndex = 0;
			} 
			else
			{
				cboVibrate.SelectedIndex = 1;
			}
			// The track bar runs from 0 to 1000, so the stored VibrateTime must lie in that range.
			trackBar1.Value=MyConfig.VibrateTime;
			cboTop.SelectedIndex= GetSelectedIndexByName(MyConfig.TopColor,cboTop);
			cboBottom.SelectedIndex = GetSelectedIndexByName(MyConfig.BottomColor,cboBottom);
            if (MyConfig.Sound == true)
            {
                cboSound.SelectedIndex = 0;
            }
            else
            {
                cboSound.SelectedIndex = 1;
            }

		}

		private int GetSelectedIndexByName(string p,System.Windows.Forms.ComboBox cb)
		{
		
			// Compares names case-insensitively; with no match it returns 0, which selects the
			// first color.
			for(int x=0;x<cboTop.Items.Count;x++)
			{
				if(cb.Items[x].ToString().ToLower()==p.ToLower())
				{
					return x;
				}
			}
			return 0;
		}

		private void LoadColorBoxes()
		{
			PropertyInfo[] properties = typeof(System.Drawing.Color).GetProperties();
			foreach (PropertyInfo info in properties)
			{
				Color color = new Color();
				// Only properties of type Color pass, which are the static named colors such as
				// Red, because Color's instance properties are not of that type.
				if (info.PropertyType==color.GetType())
				{
					color=(Color)info.GetValue(color,null);
					ColorBox colorBox = new ColorBox(info.Name,color.R,color.G,color.B);	
					cboBottom.Items.Add(colorBox);
					// The same ColorBox object goes into both lists, so the two lists hold
					// identical entries in the same order.
					cboTop.Items.Add(colorBox);
				}
			}

		}
	}
}
