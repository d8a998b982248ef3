using System.Drawing;

namespace BreakMyBricks.Classes
{
    /// <summary>
    /// The direction the ball travels in: the diagonal Normal path, sharply left or right after the
    /// paddle's outer zones, or straight up after its centre.
    /// </summary>
    public enum BallDirection
    {
        Normal,
        Left,
        Right,
        Straight
    }

    /// <summary>
    /// Position and Velocity are fields, so their X and Y can be set in place. Radius is the
    /// ball's full width and height.
    /// </summary>
    class Ball
    {
        public Vector2D Position;
        public Vector2D Velocity;
        public int Radius;
        public Image BallPicture;
        public Image SuperBallPicture;
    }
}
