using System.Drawing;
using System.Drawing.Drawing2D;

namespace BreakMyBricks
{
    /// <summary>
    /// Fills a rectangle with a colour gradient.
    /// </summary>
    public class GradientFill
    {
        public enum FillDirection
        {
            TopToBottom
        }

        /// <summary>
        /// The first colour is at the top of the rectangle and the second at the bottom.
        /// </summary>
        public static void Fill(Graphics gr, Rectangle rc, Color startColor, Color endColor, FillDirection fillDir)
        {
            using (LinearGradientBrush brush = new LinearGradientBrush(rc, startColor, endColor, LinearGradientMode.Vertical))
            {
                gr.FillRectangle(brush, rc);
            }
        }
    }
}
