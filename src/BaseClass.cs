using System;

using System.Windows.Forms;
using System.Drawing;
using System.Xml;
using System.IO;
using System.Reflection;

using Microsoft.WindowsCE.Forms;
using OpenNETCF.WindowsCE.Notification;

namespace BreakMyBricks
{
    /// <summary>
    /// Base window for the game's forms. It holds the shared settings object and reads and writes
    /// the settings file.
    /// </summary>
    public class BaseClass : System.Windows.Forms.Form
    {
        private System.Windows.Forms.MainMenu mainMenu1;
        private System.ComponentModel.IContainer components = null;
        string configFile = "Config.xml";
        public enum ScreenOrientationEnums
        {
            Portrait =0,
            Landscape =1,
        }
        public enum GameState
        {
            InitHumanSubs  = 0,
            InitHumanSilos = 1,
            InitComputer  = 2,
            Attacking = 3
        }
        /// <summary>
        /// This is static, so every form built on BaseClass sees the same settings once
        /// LoadConfiguration has run. It is null until then.
        /// </summary>
        private static Configuration _myConfig;
        // Clean up any resources being used.
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            //
            // BaseClass
            //
            this.Menu = this.mainMenu1;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Text = "BaseClass";
            this.AutoScroll = true;

        }
        /// <summary>
        /// This is the folder of the executing assembly's CodeBase, turned from a file: URI into a
        /// plain path. The settings file is read from and saved to this folder.
        /// </summary>
        public string CurrentApplicationPath
        {
            get { return Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().GetName().CodeBase).LocalPath); }
        }
        public static Configuration MyConfig
        {
            get { return _myConfig; }
            set { _myConfig = value; }
        }
        /// <summary>
        /// The colour is built only from the three stored channel values. Color.FromArgb throws
        /// ArgumentException when any value is outside 0 to 255. MyConfig must already be loaded.
        /// </summary>
        public Color BottomColor
        {
            get { return Color.FromArgb( MyConfig.BottomRed,MyConfig.BottomGreen,MyConfig.BottomBlue); }
        }
        public Color TopColor
        {
            get { return Color.FromArgb(MyConfig.TopRed, MyConfig.TopGreen, MyConfig.TopBlue); }
        }
        /// <summary>
        /// The top-left pixel is taken as the colour not to draw. The image must be a Bitmap, or
        /// the cast throws.
        /// </summary>
        public static Color GetDoNotDrawColor(Image i)
        {
            Bitmap b = (Bitmap)i;
            return b.GetPixel(0, 0);
        }
        
        /// <summary>
        /// Switches LED number 1 on for VibrateTime milliseconds and then off again. The calling
        /// thread is blocked for that whole time. Nothing happens when the settings are not loaded
        /// or Vibrate is off.
        /// </summary>
        public void vibrateMe()
        {
            if (MyConfig != null && MyConfig.Vibrate == true)
            {
                Led Led = new Led();
                Led.SetLedStatus(1, Led.LedState.On);
                System.Threading.Thread.Sleep(MyConfig .VibrateTime);
                Led.SetLedStatus(1, Led.LedState.Off);
            }
        }
  
        /// <summary>
        /// Angle0 and Angle180 count as portrait, and Angle90 and Angle270 as landscape. Any other
        /// value falls back to portrait.
        /// </summary>
        public static bool isScreenPortrait()
        {
            switch (SystemSettings.ScreenOrientation)
            {
                case ScreenOrientation.Angle0:
                case ScreenOrientation.Angle180:
                    return true;//hardware orientation
                case ScreenOrientation.Angle90:
                case ScreenOrientation.Angle270:
                    return false;
                default:
                    return true;
            }

            
        }
        /// <summary>
        /// Replaces the shared settings with a fresh object before reading. A missing element gives
        /// a null node and a NullReferenceException, and a non-numeric value makes the parse throw.
        /// Either way, the settings are left with the values read so far plus the Configuration
        /// defaults.
        /// </summary>
        public void LoadConfiguration()
        {
            //Create an instance of Configuration object
            _myConfig = new Configuration();
            //Create an instance of XmlDocument object
            XmlDocument xDoc = new XmlDocument();
            // No external resources are resolved while the file loads.
            xDoc.XmlResolver = null;
            //load xml file from the application folder
            xDoc.Load(Path.Combine(this.CurrentApplicationPath, configFile));
            //Select the Vibrate node
            XmlNode dbOptions = xDoc.SelectSingleNode("Configuration/Vibrate");

            //Checking if the read value is containing true then set the value in 
            //our class member else in false
            if (dbOptions.InnerText == "1")
            {
                // Only the exact text "1" turns vibration on. "true", "0" or anything else means
                // off.
                _myConfig.Vibrate = true;
            }
            else
            {
                _myConfig.Vibrate = false;
            }
            // The // path matches the first element of that name anywhere in the file, so element
            // order in the file does not matter. The value is used as milliseconds by vibrateMe.
            dbOptions = xDoc.SelectSingleNode("//VibrateTime");

            //Now convert value to int and assign to class member
            _myConfig.VibrateTime = Convert.ToInt32(dbOptions.InnerText);


            //Select nodes and other values and assign to class member accordingly

            dbOptions = xDoc.SelectSingleNode("//TopColor");
            // The colour name is kept apart from the channels. BaseClass.TopColor builds the
            // colour from R, G and B only.
            _myConfig.TopColor = dbOptions.InnerText;

            dbOptions = xDoc.SelectSingleNode("//TopColorR");
            _myConfig.TopRed  = int.Parse(dbOptions.InnerText);

            dbOptions = xDoc.SelectSingleNode("//TopColorG");
            _myConfig.TopGreen  = int.Parse(dbOptions.InnerText);

            dbOptions = xDoc.SelectSingleNode("//TopColorB");
            _myConfig.TopBlue  = int.Parse(dbOptions.InnerText);


            dbOptions = xDoc.SelectSingleNode("//BottomColor");
            _myConfig.BottomColor = dbOptions.InnerText;

            dbOptions = xDoc.SelectSingleNode("//BottomColorR");
            _myConfig.BottomRed = int.Parse(dbOptions.InnerText);

            dbOptions = xDoc.SelectSingleNode("//BottomColorG");
            _myConfig.BottomGreen = int.Parse(dbOptions.InnerText);

            dbOptions = xDoc.SelectSingleNode("//BottomColorB");
            _myConfig.BottomBlue = int.Parse(dbOptions.InnerText);

            // Same rule as Vibrate: only "1" means on.
            dbOptions = xDoc.SelectSingleNode("//Sound");
            if (dbOptions.InnerText == "1")
            {
                _myConfig.Sound = true;
            }
            else
            {
                _myConfig.Sound = false;
            }

            
            
            
            
            
        }
        /// <summary>
        /// Writes every setting as a child of one Configuration root, with booleans as "1" or "0",
        /// which is the form LoadConfiguration reads back. The file is overwritten, and MyConfig is
        /// not updated.
        /// </summary>
        protected void WriteConfiguration(Configuration config)
        {
            XmlDocument xDoc = new XmlDocument();
            //Create an XML node
            XmlElement xElement = xDoc.CreateElement("Configuration");
            //AppendChild to add the node to the document
            xDoc.AppendChild(xElement);
            //Now create child nodes for the document
            xElement = xDoc.CreateElement("Vibrate");
            if (config.Vibrate== true)
            {
                xElement.InnerText = "1";
            }
            else
            {
                xElement.InnerText = "0";
            }
            //AppendChild to add node to the document
            xDoc.DocumentElement.AppendChild(xElement);


            xElement = xDoc.CreateElement("VibrateTime");
            xElement.InnerText = config.VibrateTime.ToString();
            //again AppendChild to add node to document
            xDoc.DocumentElement.AppendChild(xElement);



            xElement = xDoc.CreateElement("Sound");
            if (config.Sound== true)
            {
                xElement.InnerText = "1";
            }
            else
            {
                xElement.InnerText = "0";
            }
            //AppendChild to add node to the document
            xDoc.DocumentElement.AppendChild(xElement);


            
            xElement = xDoc.CreateElement("TopColor");
            xElement.InnerText = config.TopColor;
            //AppendChild to add node to document
            xDoc.DocumentElement.AppendChild(xElement);

            xElement = xDoc.CreateElement("TopColorR");
            xElement.InnerText = config.TopRed.ToString();
            //again AppendChild to add node to document
            xDoc.DocumentElement.AppendChild(xElement);

            xElement = xDoc.CreateElement("TopColorG");
            xElement.InnerText = config.TopGreen.ToString();
            //again AppendChild to add node to document
            xDoc.DocumentElement.AppendChild(xElement);

            xElement = xDoc.CreateElement("TopColorB");
            xElement.InnerText = config.TopBlue.ToString();
            //again AppendChild to add node to document
            xDoc.DocumentElement.AppendChild(xElement);


            xElement = xDoc.CreateElement("BottomColor");
            xElement.InnerText = config.BottomColor;
            //AppendChild to add node to document
            xDoc.DocumentElement.AppendChild(xElement);

            xElement = xDoc.CreateElement("BottomColorR");
            xElement.InnerText = config.BottomRed.ToString();
            //again AppendChild to add node to document
            xDoc.DocumentElement.AppendChild(xElement);

            xElement = xDoc.CreateElement("BottomColorG");
            xElement.InnerText = config.BottomGreen.ToString();
            //again AppendChild to add node to document
            xDoc.DocumentElement.AppendChild(xElement);

            xElement = xDoc.CreateElement("BottomColorB");
            xElement.InnerText = config.BottomBlue.ToString();
            //again AppendChild to add node to document
            xDoc.DocumentElement.AppendChild(xElement);




            //saving the document here
            xDoc.Save(Path.Combine(CurrentApplicationPath, configFile));
            }

        /// <summary>
        /// Selects the whole text so that typing replaces it.
        /// </summary>
        protected void SelectText(TextBox t)
        {
            t.Select(0, t.Text.Length);
            t.SelectAll();
        }

    }
}
