/*
 * Holds the game's plain data types: a two-number vector, the brick record, the settings object
 * that BaseClass.LoadConfiguration fills from Config.xml and WriteConfiguration saves back, and a
 * named colour built on an RGB triple. None of these types checks its values, and BaseClass turns
 * the six colour integers into colours with Color.FromArgb, which accepts only 0 to 255 per
 * channel.
 */
using System;

using System.Drawing;
using System.Xml.Serialization;

namespace BreakMyBricks
{
    /// <summary>
    /// Value type, so assigning or passing a Vector2D copies both components.
    /// </summary>
    struct Vector2D
    {
        public double X;
        public double Y;
        public Vector2D(double x, double y)
        {
            X = x;
            Y = y;
        }
    }
    /// <summary>
    /// Fields are public and may change after construction; brickLocation is a Rectangle struct, so
    /// reading it yields a copy, and changing that copy does not move the brick.
    /// </summary>
    public class Brick
    {
        public bool CanBeDestroyed = false;
        public bool SuperBrick = false;
        public bool isVisible;
        public Rectangle brickLocation;
        public Brick(bool visible, Rectangle rec, bool canBeDestroyed,bool superbrick)
        {
            isVisible = visible;
            brickLocation = rec;
            CanBeDestroyed = canBeDestroyed;
            SuperBrick = superbrick;
        }
        /// <summary>
        /// Ordinary brick: same as the four-argument constructor with superbrick passed as false.
        /// </summary>
        public Brick(bool visible, Rectangle rec, bool canBeDestroyed)
        {
            isVisible = visible;
            brickLocation = rec;
            CanBeDestroyed = canBeDestroyed;
            SuperBrick = false;
        }
    }
    /// <summary>
    /// Each property reads and writes one private field with no validation, and the initializers
    /// below are what a fresh instance holds until LoadConfiguration overwrites them.
    /// </summary>
    [Serializable]
    public class Configuration
    {
        private bool _vibrate = false;
        /// <summary>
        /// Milliseconds; BaseClass.vibrateMe sleeps this long between switching LED 1 on and off.
        /// </summary>
        private int _vibrateTime = 100;
        /// <summary>
        /// The colour names are kept apart from the channel integers below; nothing in this class
        /// derives one from the other.
        /// </summary>
        private string _topColor = "Black";
        private string _bottomColor = "White";
        private int _topR = 0;
        private int _topG = 0;
        private int _topB = 0;
        private int _bottomR =0;
        private int _bottomG= 0;
        private int _bottomB = 0;
        private bool _Sound = true;

        
         
        public bool Sound
        {
            get { return _Sound; }
            set { _Sound = value; }
        }
         
        //Boolean to decides whether our app would vibrate or not 
         
        public bool Vibrate
        {
            get { return _vibrate; }
            set { _vibrate = value; }
        }
         
        //Integer to specify number of milliseconds to vibrate 
         
        public int VibrateTime
        {
            get { return _vibrateTime; }
            set { _vibrateTime = value; }
        }
        public string TopColor
        {
            get { return _topColor; }
            set { _topColor = value; }
        }
        public string BottomColor
        {
            get { return _bottomColor; }
            set { _bottomColor = value; }
        }

        /// <summary>
        /// BaseClass.TopColor builds Color.FromArgb(TopRed, TopGreen, TopBlue) from these, so for
        /// example 255, 0, 0 gives pure red.
        /// </summary>
        public int TopRed
        {
            get { return _topR; }
            set { _topR = value; }
        }
        public int TopGreen
        {
            get { return _topG; }
            set { _topG = value; }
        }
        public int TopBlue
        {
            get { return _topB; }
            set { _topB = value; }
        }

        public int BottomRed
        {
            get { return _bottomR; }
            set { _bottomR = value; }
        }
        public int BottomGreen
        {
            get { return _bottomG; }
            set { _bottomG = value; }
        }
        public int BottomBlue
        {
            get { return _bottomB; }
            set { _bottomB = value; }
        }
    }
    /// <summary>
    /// Pairs a display name with an RGB value so it can sit as one item in a list control.
    /// </summary>
    [Serializable]
    public class ColorBox
    {
         string _ColorName;
         RGB _colors;
        public ColorBox(string sName, int R, int G, int B)
        {
            ColorName = sName;
            Colors = new RGB(R, G, B);
        }
         public string ColorName
        {
            get
            {
                return _ColorName;
            }
            set
            {
                _ColorName = value;
            }
        }
         public RGB Colors
        {
            get 
            {
                return _colors;
            }
            set
            {
                _colors = value;
            }
        }

         public string Text
         {
             get
             {
                 return ColorName;
             }
         }
         /// <summary>
         /// List controls show an item by calling ToString, so the name is the visible text; Text
         /// returns the same string.
         /// </summary>
         public override string ToString()
         {
             return ColorName;
         }
    }
    public class RGB
    {
        int _Red;
        int _Blue;
        int _Green;

        /// <summary>
        /// Arguments come in red, green, blue order, though the fields are declared red, blue,
        /// green.
        /// </summary>
        public RGB(int R,int G,int B)
        {
            Red = R;
            Green = G;
            Blue = B;
        }
        public int Red
        {
            get { return _Red; }
            set { _Red = value;}
        }

        public int Blue
        {
            get { return _Blue; }
            set { _Blue= value; }
        }
        public int Green
        {
            get { return _Green; }
            set { _Green = value; }
        }
    }
}
