/*
 * Shows an about screen: a full-screen gradient with the program name, developer credit, contact
 * text, web name and assembly version drawn over it, plus a picture box placed in the lower right
 * corner. The constructor builds the controls and then sets the title. All drawing and picture
 * placement happen on every background paint. The layout comes from a switch on the current screen
 * resolution. The Close menu item triggers vibrateMe and then closes the form, and Dispose
 * releases the designer container before the base class cleans up.
 */
#region Using directives

using System;
using System.Drawing;
using System.Windows.Forms;

#endregion

namespace BreakMyBricks
{
	/// <summary>
	/// Text is painted directly onto the form background rather than placed in labels, so the
	/// picture box is the only child control.
	/// </summary>
	public class frmAbout : BaseClass
	{
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem mnuClose;
		private System.Windows.Forms.PictureBox picLorlatia;
		/// <summary>
		/// Container for designer components, released in Dispose when it is not null.
		/// </summary>
		private System.ComponentModel.IContainer components = null;   
   
		public frmAbout()
		{
			InitializeComponent();
			LoadConfiguration();

			// Visibility is reset here because only the 480x480 paint branch hides the picture,
			// and nothing shown turns it back on.
			picLorlatia.Visible = true;
			this.Text = AppName;
		}

		public string AppName
		{
			get { return "Break My Bricks 2";}
		}

		public string WebName
		{
			get { return "http://www.brickgames.example"; }
		}

		public string ApplicationVersion
		{
			get
			{
				System.Reflection.Assembly assembly = System.Reflection.Assembly.GetExecutingAssembly();
				System.Reflection.AssemblyName assemblyName = assembly.GetName();
				return string.Format("Version: {0}", assemblyName.Version.ToString());
			}
		}

		/// <summary>
		/// vibrateMe runs before Close, so any feedback it gives happens before the form goes away.
		/// </summary>
		private void mnuClose_Click(object sender, System.EventArgs e)
		{
			vibrateMe();
			this.Close();
		}

		/// <summary>
		/// Draws the whole about screen in the background pass, so the picture box, as a child
		/// control, paints on top of the text.
		/// </summary>
		protected override void OnPaintBackground(PaintEventArgs e)
		{
			// The gradient is rendered into an offscreen bitmap the size of the form and copied in
			// one DrawImage call, so it is shown whole rather than built up on screen.
			Bitmap bitmap = new Bitmap(this.Width, this.Height);
			Graphics buffer = Graphics.FromImage(bitmap);
			GradientFill.Fill(buffer, this.ClientRectangle, TopColor, BottomColor, GradientFill.FillDirection.TopToBottom);
			e.Graphics.DrawImage(bitmap, 0, 0);
			// The bitmap Graphics and bitmap are released as soon as the copy is done, because a
			// new pair is created on every paint.
			buffer.Dispose();
			bitmap.Dispose();

			// Fonts are created for each paint and disposed at the end of the method, so every
			// branch must fall through to the disposal lines instead of returning early.
			Font fontLargeText = new Font("Garamond", 18, FontStyle.Regular);
			Font fontMediumText = new Font("Garamond", 12, FontStyle.Regular);
			Font fontMediumBold = new Font("Garamond", 12, FontStyle.Bold);
			Font fontSmallText = new Font("Tahoma", 9, FontStyle.Regular);

			// Each case sets its own font sizes and vertical offsets. For a resolution with no
			// case, only the gradient is drawn and the picture keeps its last position.
			switch (Utilities.GetCurrentScreenSize())
			{
				case ScreenResolution.R240x240:
					e.Graphics.DrawString(AppName, fontMediumText, new SolidBrush(Color.White), 2, 0);
					e.Graphics.DrawString("Developed by:  Sam Carter", fontMediumBold, new SolidBrush(Color.White), 2, 35);
					e.Graphics.DrawString("eMail: sam_carter@mail.example", fontSmallText, new SolidBrush(Color.White), 2, 60);
					e.Graphics.DrawString(WebName, fontSmallText, new SolidBrush(Color.White), 2, 90);
					e.Graphics.DrawString(ApplicationVersion, fontSmallText, new SolidBrush(Color.White), 2, 120);
              
					// The picture is resized to 75x80 in this branch, and its position below is
					// computed from that new height and width.
					picLorlatia.Height = 75;
					picLorlatia.Width = 80;
					// Puts the picture above the working area's bottom edge. For example, a
					// working area with Top 26 and Bottom 294 and a picture 75 high gives 294 - 75
					// - 52 = 167. Left = working width minus picture width, such as 240 - 80 =
					// 160, so the right edge lines up with the working area.
					picLorlatia.Top = Screen.PrimaryScreen.WorkingArea.Bottom - picLorlatia.Height - (Screen.PrimaryScreen.WorkingArea.Top * 2);
					picLorlatia.Left = Screen.PrimaryScreen.WorkingArea.Width - picLorlatia.Width;

					break;
				case ScreenResolution.R400x240:
					e.Graphics.DrawString(AppName, fontLargeText, new SolidBrush(Color.White), 2, 0);
					e.Graphics.DrawString("Developed by:  Sam Carter", fontMediumBold, new SolidBrush(Color.White), 2, 35);
					e.Graphics.DrawString("eMail: sam_carter@mail.example", fontSmallText, new SolidBrush(Color.White), 2, 60);
					e.Graphics.DrawString(WebName, fontSmallText, new SolidBrush(Color.White), 2, 90);
					e.Graphics.DrawString(ApplicationVersion, fontSmallText, new SolidBrush(Color.White), 2, 120);
              
					picLorlatia.Height = 75;
					picLorlatia.Width = 80;
					picLorlatia.Top = Screen.PrimaryScreen.WorkingArea.Bottom - picLorlatia.Height - (Screen.PrimaryScreen.WorkingArea.Top * 2);
					picLorlatia.Left = Screen.PrimaryScreen.WorkingArea.Width - picLorlatia.Width;

					break;
				// Portrait sizes keep the designer's picture size and only move the picture.
				// Version and web name appear in the reverse order of the square and landscape
				// small layouts.
				case ScreenResolution.R240x320:
				case ScreenResolution.R240x400:
					e.Graphics.DrawString(AppName, fontMediumText, new SolidBrush(Color.White), 2, 5);
					e.Graphics.DrawString("Developed by:  Sam Carter", fontMediumBold, new SolidBrush(Color.White), 2, 65);
					e.Graphics.DrawString("eMail: sam_carter@mail.example", fontSmallText, new SolidBrush(Color.White), 2, 90);
					e.Graphics.DrawString(ApplicationVersion, fontSmallText, new SolidBrush(Color.White), 2, 105);
					e.Graphics.DrawString(WebName, fontSmallText, new SolidBrush(Color.White), 2, 125);

					picLorlatia.Top = Screen.PrimaryScreen.WorkingArea.Bottom - picLorlatia.Height - (Screen.PrimaryScreen.WorkingArea.Top * 2);
					picLorlatia.Left = Screen.PrimaryScreen.WorkingArea.Width - picLorlatia.Width;
					break;

				case ScreenResolution.R320x240:
					e.Graphics.DrawString(AppName, fontLargeText, new SolidBrush(Color.White), 2, 5);
					e.Graphics.DrawString("Developed by:  Sam Carter", fontMediumBold, new SolidBrush(Color.White), 2, 60);
					e.Graphics.DrawString("eMail: sam_carter@mail.example", fontSmallText, new SolidBrush(Color.White), 2, 90);
					e.Graphics.DrawString(ApplicationVersion, fontSmallText, new SolidBrush(Color.White), 2, 105);
					e.Graphics.DrawString(WebName, fontSmallText, new SolidBrush(Color.White), 2, 125);
              
					picLorlatia.Top = Screen.PrimaryScreen.WorkingArea.Bottom - picLorlatia.Height - (Screen.PrimaryScreen.WorkingArea.Top * 2);
					picLorlatia.Left = Screen.PrimaryScreen.WorkingArea.Width - picLorlatia.Width;
					break;

				case ScreenResolution.R320x320:
					e.Graphics.DrawString(AppName, fontMediumText, new SolidBrush(Color.White), 2, 0);
					e.Graphics.DrawString("Developed by:  Sam Carter", fontMediumBold, new SolidBrush(Color.White), 2, 35);
					e.Graphics.DrawString("eMail: sam_carter@mail.example", fontSmallText, new SolidBrush(Color.White), 2, 60);
					e.Graphics.DrawString(WebName, fontSmallText, new SolidBrush(Color.White), 2, 85);
					e.Graphics.DrawString(ApplicationVersion, fontSmallText, new SolidBrush(Color.White), 2, 120);

					picLorlatia.Top = Screen.PrimaryScreen.WorkingArea.Bottom - picLorlatia.Height - (Screen.PrimaryScreen.WorkingArea.Top * 2);
					picLorlatia.Left = Screen.PrimaryScreen.WorkingArea.Width - picLorlatia.Width;

					break;
				// Layout at 480x480 uses larger vertical gaps and leaves no room for the picture.
				case ScreenResolution.R480x480:
					e.Graphics.DrawString(AppName, fontMediumText, new SolidBrush(Color.White), 2, 10);
					e.Graphics.DrawString("Developed by:  Sam Carter", fontMediumBold, new SolidBrush(Color.White), 2, 130);
					e.Graphics.DrawString("eMail: sam_carter@mail.example", fontSmallText, new SolidBrush(Color.White), 2, 180);
					e.Graphics.DrawString(ApplicationVersion, fontSmallText, new SolidBrush(Color.White), 2, 210);
					e.Graphics.DrawString(WebName, fontSmallText, new SolidBrush(Color.White), 2, 250);

					// Hidden rather than moved, and it stays hidden for this form's lifetime
					// because only the constructor sets Visible to true.
					picLorlatia.Visible = false;
					break;
				// Landscape large screens use the 18-point title and the same offsets as the tall
				// large layouts below, except the credit line sits at 125 instead of 130.
				case ScreenResolution.R640x480:
				case ScreenResolution.R800x480:
					e.Graphics.DrawString(AppName, fontLargeText, new SolidBrush(Color.White), 2, 10);
					e.Graphics.DrawString("Developed by:  Sam Carter", fontMediumBold, new SolidBrush(Color.White), 2, 125);
					e.Graphics.DrawString("eMail: sam_carter@mail.example", fontSmallText, new SolidBrush(Color.White), 2, 180);
					e.Graphics.DrawString(ApplicationVersion, fontSmallText, new SolidBrush(Color.White), 2, 210);
					e.Graphics.DrawString(WebName, fontSmallText, new SolidBrush(Color.White), 2, 250);

					picLorlatia.Top = Screen.PrimaryScreen.WorkingArea.Bottom - picLorlatia.Height - (Screen.PrimaryScreen.WorkingArea.Top * 2);
					picLorlatia.Left = Screen.PrimaryScreen.WorkingArea.Width - picLorlatia.Width;

					break;
				case ScreenResolution.R480x640:
				case ScreenResolution.R480x800:
					e.Graphics.DrawString(AppName, fontMediumText, new SolidBrush(Color.White), 2, 10);
					e.Graphics.DrawString("Developed by:  Sam Carter", fontMediumBold, new SolidBrush(Color.White), 2, 130);
					e.Graphics.DrawString("eMail: sam_carter@mail.example", fontSmallText, new SolidBrush(Color.White), 2, 180);
					e.Graphics.DrawString(ApplicationVersion, fontSmallText, new SolidBrush(Color.White), 2, 210);
					e.Graphics.DrawString(WebName, fontSmallText, new SolidBrush(Color.White), 2, 250);
                
					picLorlatia.Top = Screen.PrimaryScreen.WorkingArea.Bottom - picLorlatia.Height - (Screen.PrimaryScreen.WorkingArea.Top * 2);
					picLorlatia.Left = Screen.PrimaryScreen.WorkingArea.Width - picLorlatia.Width;
					break;
			}
			// Releases the four fonts created at the start of the method, once per paint.
			fontLargeText.Dispose();
			fontMediumText.Dispose();
			fontMediumBold.Dispose();
			fontSmallText.Dispose();
		}

		/// <summary>
		/// When disposing is true, the designer container is released first and then the base class
		/// does its own cleanup. On the finalizer path, only the base call runs.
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAbout));
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.mnuClose = new System.Windows.Forms.MenuItem();
			this.picLorlatia = new System.Windows.Forms.PictureBox();
			this.SuspendLayout();
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.Add(this.mnuClose);
			// 
			// mnuClose
			// 
			this.mnuClose.Text = "Close";
			this.mnuClose.Click += new System.EventHandler(this.mnuClose_Click);
			// 
			// picLorlatia
			// 
			this.picLorlatia.Image = ((System.Drawing.Image)(resources.GetObject("picLorlatia.Image")));
			this.picLorlatia.Location = new System.Drawing.Point(140, 156);
			this.picLorlatia.Name = "picLorlatia";
			this.picLorlatia.Size = new System.Drawing.Size(97, 109);
			this.picLorlatia.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			// 
			// frmAbout
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.ControlBox = false;
			this.Controls.Add(this.picLorlatia);
			this.Menu = this.mainMenu1;
			this.Name = "frmAbout";
			this.Text = "Pocket Geometry";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
