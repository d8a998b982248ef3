/*
 * Runs a brick-breaking game on one form that draws every frame by hand. GameTimer fires every 30
 * ms and only invalidates the form. OnPaint then builds a back buffer: it fills the gradient
 * background, takes one game step through GameTic (paddle bounce, brick collisions, level change),
 * draws the bricks, moves and draws the ball, draws the paddle, and copies the finished frame to
 * the screen. Brick, paddle and ball sizes, and the ball speed, all come from
 * CurrentScreenResolution, so frmMain_Load sets the resolution before it builds any image or
 * brick. Mouse movement places the paddle, and the menus start games and open dialogs. Ball state
 * is shared through bHorizontal, bVertical, CurrentBallDirection and SuperPowers, and Score, Balls
 * and Level carry the game's progress.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BreakMyBricks.Classes;
using System.Drawing.Imaging;
using System.IO;
using System.Resources;
using System.Reflection;
using System.Media;

namespace BreakMyBricks
{
    /// <summary>
    /// This is the main form that is used.
    /// </summary>
    public class frmMain : BaseClass
    {
        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.MenuItem menuItem1;
        private System.Windows.Forms.MenuItem mnuNewGame;
        private System.Windows.Forms.MenuItem mnuHighScores;
        private System.Windows.Forms.MenuItem mnuConfiguration;
        private System.Windows.Forms.MenuItem mnuAbout;
        private System.Windows.Forms.MenuItem mnuExit;
        /// <summary>
        /// Drives the frame loop. It is enabled by NewGame and disabled by the GameOver setter, by
        /// OrientationChanged and by the free-game stop in GameTic.
        /// </summary>
        public System.Windows.Forms.Timer GameTimer;
        /// <summary>
        /// Turns super powers off 15 seconds after it was last restarted by a hit on a super brick.
        /// </summary>
        private System.Windows.Forms.Timer SuperTime;
        #region Private Variables
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Left edge of the paddle in client pixels. It is set from the mouse and read by both the
        /// paddle hit test and the paddle drawing.
        /// </summary>
        private double _paddlePosition;
        /// <summary>
        /// Pixels the ball moves per frame on each axis. Left and Right directions move three times
        /// this amount sideways. SetBallSpeed replaces the initial value according to the
        /// resolution.
        /// </summary>
        public float fBallSpeed = 10;
        /// <summary>
        /// The only ball. CreateNewBall resets it in place instead of creating a new instance.
        /// </summary>
        Ball myBall = new Ball();
        /// <summary>
        /// True means the ball moves right (+X) in Normal direction, and false means it moves left.
        /// </summary>
        public bool bHorizontal = false;
        /// <summary>
        /// True means the ball moves down (+Y) under Normal, Left and Right directions, and false
        /// means it moves up. Every bounce toggles or sets this flag.
        /// </summary>
        public bool bVertical = false;
        /// <summary>
        /// Indexed [row, column]. loadBricks replaces it at each new game and each level change.
        /// </summary>
        Brick[,] _brickArray;
        /// <summary>
        /// Cache that the BrickRows getter overwrites on every read.
        /// </summary>
        int _brickRows;
        int _brickColumns;
        System.Media.SoundPlayer sndExplosion;
        System.Media.SoundPlayer sndPaddle;
        System.Media.SoundPlayer sndSuperPaddle;
        System.Media.SoundPlayer sndSuperHit;
        /// <summary>
        /// Gradient background for the current frame. It is recreated in OnPaint and released at
        /// the start of the next frame by DisposeBackBuffer.
        /// </summary>
        Bitmap bitmap;
        /// <summary>
        /// After level 5 is cleared, Level wraps to 2 in GameTic.
        /// </summary>
        const int MAX_LEVEL = 5;
        const int MAX_BALLS = 3;
        private Image _paddlePicture;
        private Image _brickPicture;
        private ScreenResolution _currentScreenResolution;
        /// <summary>
        /// Selects the movement pattern that PaintTheBall applies each frame.
        /// </summary>
        BallDirection _currentBallDirection = BallDirection.Normal;
        /// <summary>
        /// Starts as Portrait, so on a landscape screen the assignment in frmMain_Load differs from
        /// this value and runs OrientationChanged.
        /// </summary>
        private ScreenOrientationEnums _currentOrientation = ScreenOrientationEnums.Portrait;
        /// <summary>
        /// Gate for the super-paddle sound. It is closed on play and reopened 4 seconds later by a
        /// background thread.
        /// </summary>
        private bool _playSuperPaddle = true;
        Bitmap myBackBuffer = null;
        Graphics myBackBufferGraphics = null;
        /// <summary>
        /// Environment.TickCount taken at the start of the most recent paint.
        /// </summary>
        int myLastPaint = Environment.TickCount;
        /// <summary>
        /// Re-entry guard so that a paint nested inside a running GameTic draws without taking a
        /// second step.
        /// </summary>
        bool myInGameTic = false;
        private int _balls = MAX_BALLS;
        private int _level = 1;
        private int _Score = 0;
        private bool _gameOver = false;
        private bool _freeGame = true;
        private bool _superPowers = false;
        #endregion Private Variables

        #region Constructor
        /// <summary>
        /// Only builds controls and wires events. Game state, images and bricks are prepared later
        /// in frmMain_Load.
        /// </summary>
        public frmMain()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        } 
        #endregion Constructor

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Places New Game, High Scores, Configuration and Exit under "Menu", with About at the top
        /// level. It sets GameTimer to 30 ms (about 33 frames a second) and SuperTime to 15 s, but
        /// enables neither timer here. ControlBox is off, so the title bar has no close box.
        /// </summary>
        private void InitializeComponent()
        {
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.mnuNewGame = new System.Windows.Forms.MenuItem();
            this.mnuHighScores = new System.Windows.Forms.MenuItem();
            this.mnuConfiguration = new System.Windows.Forms.MenuItem();
            this.mnuExit = new System.Windows.Forms.MenuItem();
            this.mnuAbout = new System.Windows.Forms.MenuItem();
            this.GameTimer = new System.Windows.Forms.Timer();
            this.SuperTime = new System.Windows.Forms.Timer();
            this.SuspendLayout();
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.Add(this.menuItem1);
            this.mainMenu1.MenuItems.Add(this.mnuAbout);
            // 
            // menuItem1
            // 
            this.menuItem1.MenuItems.Add(this.mnuNewGame);
            this.menuItem1.MenuItems.Add(this.mnuHighScores);
            this.menuItem1.MenuItems.Add(this.mnuConfiguration);
            this.menuItem1.MenuItems.Add(this.mnuExit);
            this.menuItem1.Text = "Menu";
            // 
            // mnuNewGame
            // 
            this.mnuNewGame.Text = "New Game";
            this.mnuNewGame.Click += new System.EventHandler(this.mnuNewGame_Click);
            // 
            // mnuHighScores
            // 
            this.mnuHighScores.Text = "High Scores";
            this.mnuHighScores.Click += new System.EventHandler(this.mnuHighScores_Click);
            // 
            // mnuConfiguration
            // 
            this.mnuConfiguration.Text = "Configuration";
            this.mnuConfiguration.Click += new System.EventHandler(this.mnuConfiguration_Click);
            // 
            // mnuExit
            // 
            this.mnuExit.Text = "Exit";
            this.mnuExit.Click += new System.EventHandler(this.mnuExit_Click);
            // 
            // mnuAbout
            // 
            this.mnuAbout.Text = "About";
            this.mnuAbout.Click += new System.EventHandler(this.mnuAbout_Click);
            // 
            // GameTimer
            // 
            this.GameTimer.Interval = 30;
            this.GameTimer.Tick += new System.EventHandler(this.GameTimer_Tick);
            // 
            // SuperTime
            // 
            this.SuperTime.Interval = 15000;
            this.SuperTime.Tick += new System.EventHandler(this.SuperTime_Tick);
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.ControlBox = false;
            this.Menu = this.mainMenu1;
            this.Name = "frmMain";
            this.Text = "Break My Bricks";
            this.Resize += new System.EventHandler(this.frmMain_Resize);
            this.Load += new System.EventHandler(this.frmMain_Load);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.frmMain_MouseMove);
            this.ResumeLayout(false);
        }
        #endregion

        #region "Self-Paint"
        /// <summary>
        /// Skipping the background erase keeps the form from flashing blank before OnPaint covers
        /// the whole client area with the back buffer.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            // Do nothing here, we want to handle painting entirely on our own 
        }
        /// <summary>
        /// Must run before anything draws through myBackBufferGraphics in a paint. The buffer is
        /// sized to the current ClientSize, so a resize takes effect on the next frame.
        /// </summary>
        private void PrepareBackBuffer()
        {
            // Releases the previous frame's buffer, its Graphics and the previous background
            // bitmap before new ones are allocated.
            DisposeBackBuffer();
            // 32-bit RGB, a format that GDI+ can draw on everywhere. Each frame allocates
            // a new buffer, and DisposeBackBuffer frees the previous one.
            myBackBuffer = new Bitmap(ClientSize.Width, ClientSize.Height, PixelFormat.Format32bppRgb);
            myBackBufferGraphics = Graphics.FromImage(myBackBuffer);
        }

        /// <summary>
        /// Releases the back buffer and the background bitmap.
        /// </summary>
        private void DisposeBackBuffer()
        {
            if (myBackBuffer != null)
            {
                myBackBuffer.Dispose();
                myBackBuffer = null;
            }
            if (myBackBufferGraphics != null)
            {
                myBackBufferGraphics.Dispose();
                myBackBufferGraphics = null;
            }

            // The background bitmap is released here as well, so each paint frees the gradient
            // drawn by the paint before it.
            if (bitmap != null)
            {
                bitmap.Dispose();
                bitmap = null;
            }
        }
        /// <summary>
        /// Painting also moves the ball: PaintTheBall updates the position after GameTic has run
        /// its hit tests. Each frame's collisions are therefore tested against the position reached
        /// in the previous frame. Any paint, not only one caused by the timer, takes a step while
        /// GameOver is false.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {

            // Raises the Paint event for any attached handlers before the custom drawing starts.
            base.OnPaint(e);
// Now we are doing a self-paint.  All "visible" elements are being painted here.
            int ticks = Environment.TickCount;
            PrepareBackBuffer();
            myBackBufferGraphics.Clear(Color.White);
            // Create a local graphics object for the background bitmap.
            bitmap = new Bitmap(ClientSize.Width, ClientSize.Height);
            Graphics g = Graphics.FromImage(bitmap);
            // TopColor and BottomColor come from the base class. The gradient is rebuilt every
            // frame, so a colour change shows on the next paint.
            GradientFill.Fill(g, ClientRectangle, TopColor, BottomColor, GradientFill.FillDirection.TopToBottom);
            g.Dispose();
            myBackBufferGraphics.DrawImage(bitmap, 0, 0);

            // A dialog opened during a game step can repaint the form before the step is done (Mono
            // repaints a form when a dialog disables it); that paint draws but takes no step.
            if (!GameOver && !myInGameTic)
            {
                // The guard is set before the step because GameTic can open modal dialogs (the
                // free-game message or high scores) that trigger a nested OnPaint.
                myInGameTic = true;
                GameTic();
                myInGameTic = false;
            }
            // Bricks are drawn first so that the ball and paddle are painted over them.
            PaintTheBricks(myBackBufferGraphics);
            PaintTheBall(myBackBufferGraphics);
            PaintThePaddle(myBackBufferGraphics);
            // The whole frame reaches the screen in a single draw, so a half-drawn frame is never
            // shown.
            e.Graphics.DrawImage(myBackBuffer, 0, 0);
            myLastPaint = ticks;

        }
        /// <summary>
        /// One game step. It ends the game when no balls remain; otherwise it bounces off the
        /// paddle and then scans the bricks. It returns at the first brick hit, so at most one
        /// brick reacts per frame and level completion is checked only on a frame with no brick
        /// hit.
        /// </summary>
        private void GameTic()
        {
            // Velocity is set to 1 on both axes at the start of every step. PaintTheBall sets a
            // component to 0 when the ball meets a side or the top wall.
            myBall.Velocity.X = 1;
            myBall.Velocity.Y = 1;
            // Balls is decremented in PaintTheBall, so a lost last ball is detected here on the
            // following step. The GameOver setter then stops the timer and shows the high scores.
            if (Balls < 1)
            {
                GameOver = true;
            }
            else
            {
                // The paddle is tested before the bricks, so a paddle bounce can be followed by a
                // brick hit in the same step.
                DidBallHitPaddle();
        
                // Scans row by row from the top-left. Hidden bricks are skipped because destroyed
                // bricks stay in the array with isVisible false.
                for (int i = 0; i < BrickRows; i++)
                {
                    for (int j = 0; j < BrickColumns; j++)
                    {
                        if (BrickArray[i, j].isVisible)
                        {
                            if (IntersectsWithBricks(BrickArray[i, j]))
                                return;
                        }
                    }
                }

                // A level counts as cleared once every visible brick is either indestructible or
                // super.
                if (AllBlocksDestroyed())
                {
                    // Super powers and their countdown are cancelled when a level changes.
                    Level++;
                    SuperPowers = false;
                    SuperTime.Enabled = false;


                    // With FreeGame set, clearing level 3 raises Level to 4 and ends the game
                    // here. The lines after this block still load the next layout and recentre the
                    // ball.
                    if (FreeGame && Level >= 4)
                    {
                        GameTimer.Enabled = false;
                        // The box has only an OK button, so closing it always leads to GameOver
                        // being set.
                        if (MessageBox.Show("Game Over for the free version.  If you want more levels, then purchase a copy of Break My Bricks 2 in the Mobile Marketplace @ http://marketplace.windowsphone.com/Default.aspx", "Game Over", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1) == DialogResult.OK)
                        {
                            GameOver = true;
                        }
                    }
                    else if (Level > MAX_LEVEL)
                    {
                        // Example: clearing level 5 makes Level 6, which exceeds MAX_LEVEL, so
                        // play continues at layout 2. Level 1 is played only once per game.
                        Level = 2;
                    }
                    // Rebuilds the whole grid with every brick visible again.
                    loadBricks();  //This is to reload the next level of bricks.
                    // Only the position is reset; the direction flags and CurrentBallDirection
                    // keep their values from before the level change.
                    myBall.Position.X = ClientSize.Width / 2;
                    myBall.Position.Y = ClientSize.Height / 2;
                }
            }
        }
        /// <summary>
        /// Determine if the game is over
        /// </summary>
        /// <returns></returns>
        private bool AllBlocksDestroyed()
        {
            // Despite the summary, this reports whether the level is cleared. Brick (i, j) keeps
            // the level going only when it is visible, destroyable and not super. A grid with zero
            // rows or columns returns true.
            for (int i = 0; i < BrickRows; i++)
            {
                for (int j = 0; j < BrickColumns; j++)
                {
                    if (BrickArray[i, j].isVisible == true)
                    {
                        if (BrickArray[i, j].CanBeDestroyed == true)
                        {
                            if (BrickArray[i, j].SuperBrick == false)
                            { return false; }
                        }
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// Determine if the ball hits the paddle, and if so, change the direction
        /// </summary>
        private void DidBallHitPaddle()
        {
            // This must match the rectangle in PaintThePaddle so that hits agree with what is
            // drawn. The paddle sits at the bottom of the client area.
            Rectangle rp = new Rectangle((int)PaddlePosition,
                  ClientSize.Height - PaddlePicture.Height,
                  PaddleWidth,
                  PaddlePicture.Height);

            // The ball's hit box is a Radius-by-Radius square at its position, the same square
            // PaintTheBall draws into. Radius equals BrickHeight, so on small screens the ball is
            // 10×10.
            Rectangle rc = new Rectangle((int)myBall.Position.X, (int)myBall.Position.Y, myBall.Radius, myBall.Radius);

            if (rc.IntersectsWith(rp))
            {

                // The flag is toggled, not forced, so a descending ball (true) is sent upward. The
                // upward nudge in each branch below stops the next frame from toggling it back.
                bVertical = !bVertical;
                if (MyConfig.Sound)
                {
                    sndPaddle.Play();
                }
                
                // Outer 10% of the paddle on each side and its midpoint. Example with
                // PaddlePosition 100 and PaddleWidth 80: leftPaddle is 108, rightPaddle 172 and
                // centerPaddle 140.
                int left = (int)myBall.Position.X;
                int right = (int)myBall.Position.X + myBall.Radius;
                int leftPaddle = (int)(PaddlePosition + PaddleWidth * 0.1);
                int rightPaddle = (int)(PaddlePosition + PaddleWidth - PaddleWidth * 0.1);
                int centerPaddle = (int)(PaddlePosition + PaddleWidth * 0.5);


                // Whole ball within the left 10%. Example with Radius 20: a ball at X 85 has right
                // edge 105, which is at most 108, so it goes Left and is shifted 60 px up and
                // left.
                if (right <= leftPaddle)
                {
                    bHorizontal = false;
                    myBall.Position.Y = myBall.Position.Y - myBall.Radius * 3;
                    myBall.Position.X = myBall.Position.X - myBall.Radius * 3;
                    CurrentBallDirection = BallDirection.Left;
                }
                else if (left + myBall.Radius / 2 >= rightPaddle)
                {
                    bHorizontal = true;
                    myBall.Position.Y = myBall.Position.Y - myBall.Radius * 3;
                    myBall.Position.X = myBall.Position.X + myBall.Radius * 3;
                    CurrentBallDirection = BallDirection.Right;
                }
                else if (centerPaddle > left && centerPaddle < right)
                {
                    bVertical = false;
                    myBall.Position.Y = myBall.Position.Y - myBall.Radius * 2;
                    CurrentBallDirection = BallDirection.Straight;
                }
                else
                {
                    // Any other contact keeps bHorizontal as it was, so the ball continues
                    // sideways in the same direction. Moving up 2 radii clears the paddle, whose
                    // height is also Radius.
                    myBall.Position.Y = myBall.Position.Y - myBall.Radius * 2;
                    CurrentBallDirection = BallDirection.Normal;
                }
            }
        }
        /// <summary>
        /// Check if the position of the ball intersects with a brick.
        /// </summary>
        /// <param name="brick"></param>
        /// <returns></returns>
        private bool IntersectsWithBricks(Brick brick)
        {
            if (DoesBallCollideWithThisBrick(brick))
            {
                // Straight always moves up regardless of bVertical, so it must become Normal for
                // the toggle on the next line to send the ball back down.
                if (CurrentBallDirection == BallDirection.Straight) CurrentBallDirection = BallDirection.Normal;
                bVertical = !bVertical;
                // A super brick is never hidden. Each hit on one grants super powers and restarts
                // the countdown.
                if (brick.SuperBrick)
                {
                    // Turning the timer off before turning it on again restarts the 15-second
                    // countdown from this hit.
                    if (SuperTime.Enabled) { SuperTime.Enabled = false; }
                    SuperPowers = true;
                    SuperTime.Enabled = true;

                    // The 50-point bonus sits inside this condition, so it is awarded only when
                    // sound is enabled and at most once per 4-second gate window.
                    if (MyConfig.Sound && PlaySuperPaddle)
                    {
                        Score += 50;
                        sndSuperPaddle.Play();

                        // The gate is closed here, and a separate thread reopens it after 4
                        // seconds while the game keeps running.
                        this.PlaySuperPaddle = false;
                        System.Threading.Thread t = new System.Threading.Thread(new System.Threading.ThreadStart(KeepSuperPaddleFromPlaying));
                        t.Start();
                    }
                    if (MyConfig.Vibrate) vibrateMe();
                }
                else
                {
                    // A destroyable brick disappears and scores 10 points, or 20 while super
                    // powers are active.
                    if (brick.CanBeDestroyed)
                    {
                        brick.isVisible = false;
                        if (!SuperPowers)
                        {
                            Score += 10;
                            if (MyConfig.Sound)
                            {
                                sndExplosion.Play();
                            }
                        }
                        else
                        {
                            Score += 20;
                            if (MyConfig.Sound)
                            {
                                sndSuperHit.Play();
                            }
                        }
                        if (MyConfig.Vibrate)
                        {
                            vibrateMe();
                        }
                    }
                    else
                    {
                        // The ball came from above an indestructible brick, so it is snapped until
                        // its bottom edge touches the brick's top. Example: brick Y 40 and Radius
                        // 20 give ball Y 20. Rectangle.IntersectsWith treats touching edges as no
                        // overlap, so the next frame does not hit again.
                        if (myBall.Position.Y < brick.brickLocation.Y)
                        {
                            myBall.Position.Y = brick.brickLocation.Y - myBall.Radius;
                        }
                    }
                }
                // A second toggle cancels the one above, so with super powers the ball keeps its
                // vertical direction and ploughs through destroyable bricks.
                if (SuperPowers && brick.CanBeDestroyed)
                {
                    bVertical = !bVertical;
                }

                // The title bar shows the score and the remaining balls. It is refreshed only on a
                // brick hit, a new game or load.
                this.Text = string.Format("Score: {0} - Balls: {1}", Score.ToString(), Balls.ToString());
                return true; //We hit a brick, paint and return
            }
            return false;
        }

        /// <summary>
        /// Runs on its own thread. It reopens the super-paddle sound gate after 4000 ms.
        /// </summary>
        private void KeepSuperPaddleFromPlaying()
        {
            System.Threading.Thread.Sleep(4000);
            PlaySuperPaddle = true;
        }
        /// <summary>
        /// Determines if the position of the ball comes into contact with the
        /// visible area of the brick.
        /// </summary>
        /// <param name="brick"></param>
        /// <returns></returns>
        private bool DoesBallCollideWithThisBrick(Brick brick)
        {
            // Uses the same Radius-sized square as the paddle test. Touching edges do not count as
            // a collision.
            Rectangle rc = new Rectangle((int)myBall.Position.X, (int)myBall.Position.Y, myBall.Radius, myBall.Radius);
            return brick.brickLocation.IntersectsWith(rc);
        }
        /// <summary>
        /// Paint the paddle
        /// </summary>
        /// <param name="myBackBufferGraphics"></param>
        private void PaintThePaddle(Graphics myBackBufferGraphics)
        {
            // A colour key with the same low and high colour makes exactly that one colour
            // transparent when the paddle is drawn.
            ImageAttributes attribs = new ImageAttributes();
            attribs.SetColorKey(Utilities.GetDoNotDrawColor(PaddlePicture), Utilities.GetDoNotDrawColor(PaddlePicture));
            // The paddle sits flush with the bottom of the client area. The source rectangle
            // covers the whole image, because SetPaddleImage resized it to PaddleWidth by
            // BrickHeight.
            myBackBufferGraphics.DrawImage(PaddlePicture, new Rectangle((int)PaddlePosition,
                ClientSize.Height - PaddlePicture.Height,
                PaddleWidth,
                PaddlePicture.Height),
                0, 0, PaddleWidth, PaddlePicture.Height, GraphicsUnit.Pixel, attribs);
            attribs.Dispose();
        }
        /// <summary>
        /// Paint the ball
        /// </summary>
        /// <param name="myBackBufferGraphics"></param>
        private void PaintTheBall(Graphics myBackBufferGraphics)
        {
            // Only the first matching wall is handled in a frame, so at a corner one axis is
            // corrected now and the other on the next frame. The right and bottom limits use the
            // primary screen's working area, not ClientSize.
            if (myBall.Position.X < 0)
            {
                bHorizontal = true;
                myBall.Position.X = 0;
                myBall.Velocity.X = 0;
                // Hitting the left wall turns a Left drift into Right. For Normal direction the
                // bHorizontal flag already sends the ball right.
                if (CurrentBallDirection == BallDirection.Left) CurrentBallDirection = BallDirection.Right;
            }
            else if (myBall.Position.X > Screen.PrimaryScreen.WorkingArea.Width - myBall.Radius)
            {
                bHorizontal = false;
                myBall.Position.X = Screen.PrimaryScreen.WorkingArea.Width - myBall.Radius;
                myBall.Velocity.X = 0;
                if (CurrentBallDirection == BallDirection.Right) CurrentBallDirection = BallDirection.Left;
            }
            else if (myBall.Position.Y < 0)
            {
                // The top wall sends the ball down and turns every direction mode into Normal, so
                // the flags govern the movement after this bounce.
                bVertical = true;
                myBall.Position.Y = 0;
                myBall.Velocity.Y = 0;
                CurrentBallDirection = BallDirection.Normal;
            }
            else if (myBall.Position.Y > Screen.PrimaryScreen.WorkingArea.Height - myBall.Radius)
            {
                // The ball dropped below the bottom, so one ball is lost and the ball is recentred
                // heading down-right. The direction mode is kept, and the move below still applies
                // from the centre.
                Balls--;
                CreateNewBall();
            }

            // Per-frame moves. Example with fBallSpeed 5: Normal moves ±5 on each axis, Left and
            // Right move 15 sideways and ±5 vertically, and Straight moves 5 up.
            switch (CurrentBallDirection)
            {
                case BallDirection.Straight:
                    myBall.Position.Y = myBall.Position.Y - fBallSpeed;
                    break;
                case BallDirection.Left:
                    myBall.Position.X = myBall.Position.X - fBallSpeed * 3;
                    if (bVertical)
                        myBall.Position.Y = myBall.Position.Y + fBallSpeed;
                    else
                        myBall.Position.Y = myBall.Position.Y - fBallSpeed;
                    break;
                case BallDirection.Right:
                    myBall.Position.X = myBall.Position.X + fBallSpeed * 3;
                    if (bVertical)
                        myBall.Position.Y = myBall.Position.Y + fBallSpeed;
                    else
                        myBall.Position.Y = myBall.Position.Y - fBallSpeed;
                    break;
                case BallDirection.Normal:
                default:
                    if (bHorizontal)
                        myBall.Position.X = myBall.Position.X + fBallSpeed;
                    else
                        myBall.Position.X = myBall.Position.X - fBallSpeed;

                    if (bVertical)
                        myBall.Position.Y = myBall.Position.Y + fBallSpeed;
                    else
                        myBall.Position.Y = myBall.Position.Y - fBallSpeed;
                    break;
            }
            ImageAttributes attribs;
            // The super image replaces the normal one while SuperPowers is on. Both images are
            // Radius square and keyed transparent the same way.
            if (SuperPowers)
            {
                attribs = new ImageAttributes();
                attribs.SetColorKey(Utilities.GetDoNotDrawColor(myBall.SuperBallPicture), Utilities.GetDoNotDrawColor(myBall.SuperBallPicture));
                myBackBufferGraphics.DrawImage(myBall.SuperBallPicture, new Rectangle((int)myBall.Position.X, (int)myBall.Position.Y, myBall.Radius, myBall.Radius), 0, 0, myBall.Radius, myBall.Radius, GraphicsUnit.Pixel, attribs);
            }
            else
            {
                attribs = new ImageAttributes();
                attribs.SetColorKey(Utilities.GetDoNotDrawColor(myBall.BallPicture), Utilities.GetDoNotDrawColor(myBall.BallPicture));
                myBackBufferGraphics.DrawImage(myBall.BallPicture, new Rectangle((int)myBall.Position.X, (int)myBall.Position.Y, myBall.Radius, myBall.Radius), 0, 0, myBall.Radius, myBall.Radius, GraphicsUnit.Pixel, attribs);
            }
            attribs.Dispose();
        }

        /// <summary>
        /// This paints all of the bricks from the array.
        /// </summary>
        /// <param name="myBackBufferGraphics"></param>
        private void PaintTheBricks(Graphics myBackBufferGraphics)
        {
            // Green fill marks super bricks, the brick image marks destroyable bricks and red fill
            // marks indestructible ones. All of them get a 2-pixel black outline, and the brushes
            // and pen are released after every frame.
            SolidBrush greenBrush = new SolidBrush(Color.Green);
            SolidBrush redBrush = new SolidBrush(Color.Red);
            Pen blackPen = new Pen(Color.Black, 2);
            for (int i = 0; i < BrickRows; i++)
            {
                for (int j = 0; j < BrickColumns; j++)
                {
                    if (BrickArray[i, j].isVisible == true)
                    {
                        if (BrickArray[i, j].SuperBrick)
                        {
                            myBackBufferGraphics.FillRectangle(greenBrush, BrickArray[i, j].brickLocation);
                        }
                        else
                        {
                            if (BrickArray[i, j].CanBeDestroyed)
                            {
                                // Drawn unscaled at the brick's corner. CreateBrickImage sized the
                                // image to BrickWidth by BrickHeight.
                                myBackBufferGraphics.DrawImage(BrickPicture, BrickArray[i, j].brickLocation.X, BrickArray[i, j].brickLocation.Y);
                            }
                            else
                            {
                                myBackBufferGraphics.FillRectangle(redBrush, BrickArray[i, j].brickLocation);
                            }
                        }
                        myBackBufferGraphics.DrawRectangle(blackPen, BrickArray[i, j].brickLocation);
                    }
                }
            }
            greenBrush.Dispose();
            redBrush.Dispose();
            blackPen.Dispose();
        }
        #endregion "Self-Paint"

        /// <summary>
        /// Called when the form is loaded
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmMain_Load(object sender, EventArgs e)
        {
//Initialize all of the needed values here.
//IMportant to set the screen size first, so that we can later determine what size
// of everything we need.
            CurrentScreenResolution = Utilities.GetCurrentScreenSize();
            // The resolution must be known first, because the brick, paddle and ball sizes below
            // derive from it. If the screen is landscape, this assignment runs OrientationChanged
            // and a full NewGame before the configuration and sounds are loaded.
            if (isScreenPortrait())
            {
                CurrentOrientation = ScreenOrientationEnums.Portrait;
            }
            else
            {
                CurrentOrientation = ScreenOrientationEnums.Landscape;
            }
            this.Text = string.Format("Score: {0} - Balls: {1}", 
                Score.ToString(), 
                Balls.ToString());

            LoadConfiguration();
            
            //Set the direction of the ball to travel in.
            CurrentBallDirection = BallDirection.Normal;

            //Get / Create the resized images of the brick and ball images.
            CreateBrickImage();
            // Uses BrickHeight, so it depends on the resolution set above.
            CreateNewBall();

            // The grid is built with every brick visible for the current Level, which is 1 on
            // first load.
            loadBricks();

            //Since we use the dimensions of the display to speed up the ball,
            // the speed is set here after we have determined the size
            // of the screen.
            SetBallSpeed();

            // Paddle is created here.
            SetPaddleImage();
            // Sounds are loaded last. The game plays them only during steps taken in later paints.
            LoadSounds();
        }
        /// <summary>
        /// Called when the screen size is changed from portrait to 
        /// landscape and vice-versa
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmMain_Resize(object sender, EventArgs e)
        {
            // Only a change between portrait and landscape has an effect, because the setter
            // ignores the same value.
            if (isScreenPortrait())
            {
                CurrentOrientation = ScreenOrientationEnums.Portrait;
            }
            else
            {
                CurrentOrientation = ScreenOrientationEnums.Landscape;
            }
        }

        /// <summary>
        /// Load the sounds from the resources of the assembly.
        /// </summary>
        private void LoadSounds()
        {
            // Manifest resource names take the form namespace.folder.file, and the four players
            // keep these streams.
            Assembly mainAssembly = this.GetType().Assembly;
            Stream s = mainAssembly.GetManifestResourceStream("BreakMyBricks.Sounds.explode.wav");
            Stream s2 = mainAssembly.GetManifestResourceStream("BreakMyBricks.Sounds.paddle.wav");
            Stream s3 = mainAssembly.GetManifestResourceStream("BreakMyBricks.Sounds.supperpaddle.wav");
            Stream s4 = mainAssembly.GetManifestResourceStream("BreakMyBricks.Sounds.supperhit.wav");
            sndExplosion = new SoundPlayer(s);
            sndPaddle = new SoundPlayer(s2);
            // s4 feeds the super-hit player and s3 the super-paddle player, matching the resource
            // names.
            sndSuperHit = new SoundPlayer(s4);
            sndSuperPaddle = new SoundPlayer(s3);
        }
        /// <summary>
        /// This creates the array of bricks and determines which bricks are "vulnerable"
        /// to extinction.
        /// </summary>
        private void loadBricks()
        {
            // A fresh array, so every brick from the previous level or game is discarded.
            BrickArray = new Brick[BrickRows, BrickColumns];

            int startX = 0;
            int startY = 0;

            // Levels 1 to 4 have their own layouts; 5 and any higher value use layout 5.
            switch (Level)
            {
                case 1:
                    LoadBricksLevel1(BrickArray, startX, startY);
                    break;
                case 2:
                    LoadBricksLevel2(BrickArray, startX, startY);
                    break;
                case 3:
                    LoadBricksLevel3(BrickArray, startX, startY);
                    break;
                case 4:
                    LoadBricksLevel4(BrickArray, startX, startY);
                    break;
                default:
                    LoadBricksLevel5(BrickArray, startX, startY);
                    break;
            }
        }

        /// <summary>
        /// Example on a 240-wide working area: BrickColumns is 6 and BrickRows 5, so halfRow is 2,
        /// halfCol is 3 and the special cell is (1, 2). The five fixed cells form a plus around (3,
        /// 3). Any fixed cell outside the grid is simply never matched by the loops.
        /// </summary>
        private void LoadBricksLevel5(Brick[,] BrickArray, int startX, int startY)
        {
            int halfRow = BrickRows / 2;
            int halfCol = BrickColumns / 2;
            for (int i = 0; i < BrickRows; i++)
            {
                // Each row restarts at the left edge, and each column steps by one brick width.
                // Example with 40×10 bricks: cell (2, 3) is at (120, 20, 40, 10).
                startX = 0;
                for (int j = 0; j < BrickColumns; j++)
                {
                    if (i == halfRow - 1 && j == halfCol - 1)
                    {
                        BrickArray[i, j] = new Brick(true, new Rectangle(startX, startY, BrickWidth, BrickHeight), true, true);
                    }
                    else if ((i == 2 && j == 3) || (i == 3 && j == 2) || (i == 3 && j == 3) || (i == 3 && j == 4) || (i == 4 && j == 3))
                    {
                        BrickArray[i, j] = new Brick(true, new Rectangle(startX, startY, BrickWidth, BrickHeight), false, false);
                    }
                    else
                    {
                        BrickArray[i, j] = new Brick(true, new Rectangle(startX, startY, BrickWidth, BrickHeight), true);
                    }
                    startX += BrickWidth;
                }
                startY += BrickHeight;
            }
        }

        /// <summary>
        /// One cell, (3, 2), gets the four-argument form with both flags true, and four fixed cells
        /// get both flags false. Every other cell uses the three-argument form.
        /// </summary>
        private void LoadBricksLevel4(Brick[,] BrickArray, int startX, int startY)
        {
            for (int i = 0; i < BrickRows; i++)
            {
                startX = 0;
                for (int j = 0; j < BrickColumns; j++)
                {
                    if (i == 3 && j == 2)
                    {
                        BrickArray[i, j] = new Brick(true, new Rectangle(startX, startY, BrickWidth, BrickHeight), true, true);
                    }
                    else if ((i == 2 && j == 1) || (i == 2 && j == 3) || (i == 4 && j == 2) || (i == 4 && j == 3))
                    {
                        BrickArray[i, j] = new Brick(true, new Rectangle(startX, startY, BrickWidth, BrickHeight), false, false);
                    }
                    else
                    {
                        BrickArray[i, j] = new Brick(true, new Rectangle(startX, startY, BrickWidth, BrickHeight), true);
                    }
                    startX += BrickWidth;
                }
                startY += BrickHeight;
            }
        }

        /// <summary>
        /// The special cell is (2, 2), with its left, right and lower neighbours built with both
        /// flags false.
        /// </summary>
        private void LoadBricksLevel3(Brick[,] BrickArray, int startX, int startY)
        {
            for (int i = 0; i < BrickRows; i++)
            {
                startX = 0;
                for (int j = 0; j < BrickColumns; j++)
                {
                    if (i == 2 && j == 2)
                    {
                        BrickArray[i, j] = new Brick(true, new Rectangle(startX, startY, BrickWidth, BrickHeight), true, true);
                    }
                    else if ((i == 2 && j == 1) || (i == 2 && j == 3) || (i == 3 && j == 2))
                    {
                        BrickArray[i, j] = new Brick(true, new Rectangle(startX, startY, BrickWidth, BrickHeight), false, false);
                    }
                    else
                    {
                        BrickArray[i, j] = new Brick(true, new Rectangle(startX, startY, BrickWidth, BrickHeight), true);
                    }
                    startX += BrickWidth;
                }
                startY += BrickHeight;
            }
        }
        /// <summary>
        /// Same centre cell as level 3, flanked only on the left and right by both-false bricks.
        /// </summary>
        private void LoadBricksLevel2(Brick[,] BrickArray, int startX, int startY)
        {
            for (int i = 0; i < BrickRows; i++)
            {
                startX = 0;
                for (int j = 0; j < BrickColumns; j++)
                {
                    if (i == 2 && j == 2)
                    {
                        BrickArray[i, j] = new Brick(true, new Rectangle(startX, startY, BrickWidth, BrickHeight), true, true);
                    }
                    else if ((i == 2 && j == 1) || (i == 2 && j == 3))
                    {
                        BrickArray[i, j] = new Brick(true, new Rectangle(startX, startY, BrickWidth, BrickHeight), false, false);
                    }
                    else
                    {
                        BrickArray[i, j] = new Brick(true, new Rectangle(startX, startY, BrickWidth, BrickHeight), true);
                    }
                    startX += BrickWidth;
                }
                startY += BrickHeight;
            }
        }
        /// <summary>
        /// Example: with 5 rows and 6 columns the special cell is (3, 2); with 10 rows and 10
        /// columns it is (6, 4). Every other brick uses the three-argument form.
        /// </summary>
        private void LoadBricksLevel1(Brick[,] BrickArray, int startX, int startY)
        {
            int halfRow = BrickRows / 2;
            int halfCol = BrickColumns / 2;
            for (int i = 0; i < BrickRows; i++)
            {
                startX = 0;
                for (int j = 0; j < BrickColumns; j++)
                {
                    if (i == halfRow + 1 && j == halfCol - 1)
                    {
                        BrickArray[i, j] = new Brick(true, new Rectangle(startX, startY, BrickWidth, BrickHeight), true, true);
                    }
                    else
                    {
                        BrickArray[i, j] = new Brick(true, new Rectangle(startX, startY, BrickWidth, BrickHeight), true);
                    }
                    startX += BrickWidth;
                }
                startY += BrickHeight;
            }
        }

        /// <summary>
        /// This creates the "brick" image.  Only if it is null.
        /// </summary>
        private void CreateBrickImage()
        {
            // Built only once. Because of this check, the image keeps the size computed on the
            // first call.
            if (BrickPicture == null)
            {
                Assembly mainAssembly = this.GetType().Assembly;
                ResourceManager rm = new ResourceManager("BreakMyBricks.Properties.Resources", mainAssembly);
                // ResizeImage takes the height before the width.
                BrickPicture = ResizeImage((Image)rm.GetObject("brick"), BrickHeight, BrickWidth);
            }
        }

        /// <summary>
        /// Create a new ball, resize the image.
        /// </summary>
        private void CreateNewBall()
        {
            // A new ball always starts at the centre of the client area, heading down and to the
            // right.
            bHorizontal = true;
            bVertical = true;
            // The ball's square is one brick height on a side: 10 px on small screens and 20 px
            // otherwise.
            myBall.Radius = BrickHeight;
            myBall.Position.X = ClientSize.Width / 2;
            myBall.Position.Y = ClientSize.Height / 2;
            if (myBall.BallPicture == null)
                myBall.BallPicture = SetBallImage();
            if (myBall.SuperBallPicture == null)
                myBall.SuperBallPicture = SetSuperBallImage();
        }

        /// <summary>
        /// The speed of the ball is determined by the resolution of the screen.
        /// </summary>
        private void SetBallSpeed()
        {
            // Values are pixels per 30 ms frame. Example: 20 px per frame is about 667 px a
            // second, and 2 px is about 67.
            switch (CurrentScreenResolution)
            {
                case ScreenResolution.R480x800:
                case ScreenResolution.R800x480:
                    fBallSpeed = 20;
                    break;
                case ScreenResolution.R640x480:
                case ScreenResolution.R480x640:
                case ScreenResolution.R480x480:
                    fBallSpeed = 15;
                    break;
                case ScreenResolution.R240x240:
                    fBallSpeed = 2;
                    break;
                default:
                    fBallSpeed = 5;
                    break;
            }
        }

        private void GameTimer_Tick(object sender, EventArgs e)
        {
            // Only requests a repaint. The game step itself happens inside OnPaint.
            Invalidate();
        }

        /// <summary>
        /// This creates the paddle image. (Also, resize the image)
        /// </summary>
        private void SetPaddleImage()
        {
            Assembly mainAssembly = this.GetType().Assembly;
            ResourceManager rm = new ResourceManager("BreakMyBricks.Properties.Resources", mainAssembly);
            // The paddle image is PaddleWidth by BrickHeight: 40×10 on small screens and 80×20
            // otherwise. It is built only once.
            if (PaddlePicture == null)
                PaddlePicture = ResizeImage((Image)rm.GetObject("Paddle"), BrickHeight, PaddleWidth);
        }

        /// <summary>
        /// This creates the ball image, resizes the image.
        /// </summary>
        /// <returns></returns>
        private Image SetBallImage()
        {
            Assembly mainAssembly = this.GetType().Assembly;
            ResourceManager rm = new ResourceManager("BreakMyBricks.Properties.Resources", mainAssembly);
            return ResizeImage((Image)rm.GetObject("cueballsmall"), BrickHeight, BrickHeight);
        }
        /// <summary>
        /// This creates the "Super-ball" image, resizes the image.
        /// </summary>
        /// <returns></returns>
        private Image SetSuperBallImage()
        {
            Assembly mainAssembly = this.GetType().Assembly;
            ResourceManager rm = new ResourceManager("BreakMyBricks.Properties.Resources", mainAssembly);
            return ResizeImage((Image)rm.GetObject("cueballsmallsuper"), BrickHeight, BrickHeight);
        }

        /// <summary>
        /// Returns a resized image
        /// </summary>
        /// <param name="i"></param>
        /// <param name="iNewHeight"></param>
        /// <param name="iNewWidth"></param>
        /// <returns></returns>
        private Bitmap ResizeImage(Image i, int iNewHeight, int iNewWidth)
        {
            // Stretches the whole source image into a new bitmap of the requested size, which the
            // caller then owns.
            Bitmap bmp = new Bitmap(iNewWidth, iNewHeight);

            Graphics graphics = Graphics.FromImage(bmp);
            graphics.DrawImage(i, new Rectangle(0, 0,
                        iNewWidth, iNewHeight),
                        0, 0, i.Width, i.Height, GraphicsUnit.Pixel, new ImageAttributes());
            graphics.Dispose();
            return bmp;
        }

        /// <summary>
        /// This updates the paddle position (as the mouse moves)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmMain_MouseMove(object sender, MouseEventArgs e)
        {
            // Centres the paddle under the pointer, with no limit at the edges. Example: e.X 100
            // with width 80 gives 60.
            PaddlePosition = (e.X - PaddleWidth/2);
        }

        /// <summary>
        /// This is to reset the /turn off the super powers'
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SuperTime_Tick(object sender, EventArgs e)
        {
            // The timer disables itself, so it fires once per restart.
            SuperPowers = false;
            SuperTime.Enabled = false;
        }

        /// <summary>
        /// If the screen "orientation" is changed, we will actually change the size.
        /// To do this, we start a new game.
        /// </summary>
        private void OrientationChanged()
        {
            // Re-reads the resolution, restarts the game, then leaves the timer off and re-applies
            // the speed for the new resolution, because NewGame does not set it.
            CurrentScreenResolution = Utilities.GetCurrentScreenSize();
            NewGame();
            GameTimer.Enabled = false;
            SetBallSpeed();
        }
        /// <summary>
        /// This is the current orientation of the screen.
        /// </summary>
        public BaseClass.ScreenOrientationEnums CurrentOrientation
        {
            get
            {
                return _currentOrientation;
            }
            set
            {
                // OrientationChanged runs before the field is updated, so during that call this
                // property still returns the old orientation.
                if (value != _currentOrientation)
                {
                    OrientationChanged();
                }
                _currentOrientation = value;
            }
        }

        /// <summary>
        /// Shows the about box.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>

        #region Menus
        private void mnuAbout_Click(object sender, EventArgs e)
        {
            if (MyConfig.Vibrate) vibrateMe();
            PocketPCDialog.ShowDialog(new frmAbout(), this);
        }
        /// <summary>
        /// The New Game menu
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuNewGame_Click(object sender, EventArgs e)
        {
            if (MyConfig.Vibrate) vibrateMe();
            NewGame();
        }
        /// <summary>
        /// The New Game actions
        /// </summary>
        private void NewGame()
        {
            // GameOver is set to false first, which only clears the flag. Setting it to true would
            // show the high scores.
            CurrentBallDirection = BallDirection.Normal;
            GameOver = false;
            Balls = MAX_BALLS;
            Score = 0;
            // Ticks are handled on the UI thread, so no frame is stepped until this method has
            // finished resetting the level, ball and bricks below.
            GameTimer.Enabled = true;
            Level = 1;
            CreateBrickImage();
            CreateNewBall();
            loadBricks();
            SetPaddleImage();
            this.Text = string.Format("Score: {0} - Balls: {1}", Score.ToString(), Balls.ToString());
        }
        /// <summary>
        /// The high scores menu
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuHighScores_Click(object sender, EventArgs e)
        {
            if (MyConfig.Vibrate) vibrateMe();
            PocketPCDialog.ShowDialog(new frmHighScores(), this);
        }
        /// <summary>
        /// The configuration menu
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuConfiguration_Click(object sender, EventArgs e)
        {
            if (MyConfig.Vibrate) vibrateMe();
            frmConfigure c = new frmConfigure();
            // The handler is attached to this dialog instance only.
            c.Changed += new BreakMyBricks.frmConfigure.CallBack(c_Changed);
            PocketPCDialog.ShowDialog(c, this);
        }
        /// <summary>
        /// Called from the configuration menu.
        /// </summary>
        /// <param name="myConfig"></param>
        private void c_Changed(Configuration myConfig)
        {
            // Refresh repaints at once, and that paint also takes a game step while a game is
            // running.
            LoadConfiguration();
            this.Refresh();
        }
        /// <summary>
        /// The exit menu
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuExit_Click(object sender, EventArgs e)
        {
            if (MyConfig.Vibrate) vibrateMe();
            Close();
        }
        #endregion Menus

        #region Public Access to Variables
        /// <summary>
        /// The image of the paddle - the player moves to hit the ball.
        /// </summary>
        public Image PaddlePicture
        {
            get { return this._paddlePicture; }
            set { this._paddlePicture = value; }
        }
        /// <summary>
        /// Used to determine where / how to draw the paddle.
        /// </summary>
        public double PaddlePosition
        {
            get
            {
                return _paddlePosition;
            }
            set
            {
                _paddlePosition = value;
            }
        }
        /// <summary>
        /// Determines the width of the paddle based on the screen resolution.
        /// </summary>
        public int PaddleWidth
        {
            // 40 px on the six small resolutions listed and 80 px on all others.
            get
            {
                switch (CurrentScreenResolution)
                {
                    case ScreenResolution.R240x240:
                    case ScreenResolution.R240x320:
                    case ScreenResolution.R240x400:
                    case ScreenResolution.R320x240:
                    case ScreenResolution.R320x320:
                    case ScreenResolution.R400x240:
                        return 40;
                    default:
                        return 80;
                }
            }
        }
        /// <summary>
        /// This is used in painting the "ball".
        /// </summary>
        public BallDirection CurrentBallDirection
        {
            get
            {
                return _currentBallDirection;
            }
            set
            {
                _currentBallDirection = value;
            }
        }
        /// <summary>
        /// The image of the bricks that are on the screen.
        /// </summary>
        public Image BrickPicture
        {
            get { return this._brickPicture; }
            set { this._brickPicture = value; }
        }
        /// <summary>
        /// An array of bricks.  Used to paint the bricks and to determine when one is hit.
        /// </summary>
        public Brick[,] BrickArray
        {
            get
            {
                return _brickArray;
            }
            set
            {
                _brickArray = value;
            }
        }
        /// <summary>
        /// The brick's width, based on the screen resolution.
        /// </summary>
        protected int BrickWidth
        {
            // Same resolution split as PaddleWidth, so paddle and brick share a width.
            get
            {
                switch (CurrentScreenResolution)
                {
                    case ScreenResolution.R240x240:
                    case ScreenResolution.R240x320:
                    case ScreenResolution.R240x400:
                    case ScreenResolution.R320x240:
                    case ScreenResolution.R320x320:
                    case ScreenResolution.R400x240:
                        return 40;
                    default:
                        return 80;
                }
            }
        }
        /// <summary>
        /// The brick's height, based on the screen resolution.
        /// </summary>
        protected int BrickHeight
        {
            // Also sets the ball size and the paddle height.
            get
            {
                switch (CurrentScreenResolution)
                {
                    case ScreenResolution.R240x240:
                    case ScreenResolution.R240x320:
                    case ScreenResolution.R240x400:
                    case ScreenResolution.R320x240:
                    case ScreenResolution.R320x320:
                    case ScreenResolution.R400x240:
                        return 10;
                    default:
                        return 20;
                }
            }
        }
        /// <summary>
        /// The amount of bricks that are on the screen, based on
        /// the screen resolution.
        /// </summary>
        public int BrickRows
        {
            get
            {
                // The getter recomputes and stores the value on every read, so the result depends
                // only on the resolution: 5 rows for the listed resolutions and 10 otherwise.
                switch (CurrentScreenResolution)
                {
                    case ScreenResolution.R480x640:
                    case ScreenResolution.R480x480:
                    case ScreenResolution.R480x800:
                    case ScreenResolution.R240x240:
                    case ScreenResolution.R240x320:
                    case ScreenResolution.R240x400:
                    case ScreenResolution.R400x240:
                    case ScreenResolution.R320x240:
                    case ScreenResolution.R640x480:
                    case ScreenResolution.R320x320:
                    case ScreenResolution.R800x480:
                        _brickRows = 5;
                        break;
                    default:
                        _brickRows = 10;
                        break;
                }
                return _brickRows;
            }
            set
            {
                _brickRows = value;
            }
        }
        /// <summary>
        /// The amount of columns on the screen.
        /// </summary>
        public int BrickColumns
        {
            get
            {
                switch (CurrentScreenResolution)
                {
                    case ScreenResolution.R480x640:
                    case ScreenResolution.R480x480:
                    case ScreenResolution.R480x800:
                    case ScreenResolution.R240x240:
                    case ScreenResolution.R240x320:
                    case ScreenResolution.R240x400:
                    case ScreenResolution.R400x240:
                    case ScreenResolution.R320x240:
                    case ScreenResolution.R640x480:
                    case ScreenResolution.R320x320:
                    case ScreenResolution.R800x480:
                        // Integer division of the primary screen's working-area width. Example:
                        // 240 / 40 and 480 / 80 both give 6 columns. Like BrickRows, the value is
                        // recomputed on every read.
                        _brickColumns = Screen.PrimaryScreen.WorkingArea.Width / BrickWidth;
                        break;
                    default:
                        _brickColumns = 10;
                        break;
                }
                return _brickColumns;
            }
            set
            {
                _brickColumns = value;
            }
        }

        /// <summary>
        /// The current screen resolution
        /// </summary>
        public ScreenResolution CurrentScreenResolution
        {
            get { return this._currentScreenResolution; }
            set { this._currentScreenResolution = value; }
        }
        /// <summary>
        /// If the user plays the game, we will play the super paddle as it is "hit".
        /// Each time that it is played, we wait 4 seconds before we want to play it again.
        /// Without this logic, it is played over and over and sound like a chain gun.
        /// </summary>
        public bool PlaySuperPaddle
        {
            get { return _playSuperPaddle; }
            set { _playSuperPaddle = value; }
        }
        /// <summary>
        /// The amount of balls left
        /// </summary>
        public int Balls
        {
            get { return _balls; }
            set { _balls = value; }
        }
        /// <summary>
        /// Get/set the level that we should be on.
        /// We don't go past 5 levels.
        /// </summary>
        public int Level
        {
            get { return _level; }
            set { _level = value; }
        }
        /// <summary>
        /// Get/set the the current score
        /// </summary>
        public int Score
        {
            get { return _Score; }
            set { _Score = value; }
        }
        /// <summary>
        /// If the game is over, we show the highscores form.
        /// </summary>
        public bool GameOver
        {
            get { return _gameOver; }
            set
            {
                // Setting true stops the frame loop, shows the high scores with the final score,
                // then clears the score and the title. GameTic sets it inside a paint, and later
                // paints skip the step, so the dialog appears once per game.
                _gameOver = value;
                if (value)
                {
                    GameTimer.Enabled = false;
                    frmHighScores f = new frmHighScores(Score);
                    PocketPCDialog.ShowDialog(f, this);
                    Score = 0;
                    this.Text = "Game Over";
                }
            }
        }
        /// <summary>
        /// If it is the free game
        /// </summary>
        public bool FreeGame
        {
            // Starts true, which makes GameTic end the game after level 3.
            get { return _freeGame; }
            set { _freeGame = value; }
        }
        /// <summary>
        /// If the game has "super-powers"
        /// </summary>
        public bool SuperPowers
        {
            // Set by a hit on a super brick and cleared by SuperTime or a level change. While it
            // is on, the ball uses the super image, a destroyable brick scores 20, and the ball
            // passes through bricks vertically.
            get { return _superPowers; }
            set { _superPowers = value; }
        }
        #endregion Public Access to Variables
    }
}
