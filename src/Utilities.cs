/*
 * Static helpers for a Windows Forms program: they check whether text parses as a number, map the
 * primary screen's size to a ScreenResolution value, sort that value into old or new displays, and
 * read an image's top-left pixel as the color not to draw. IsNewDisplay relies on
 * GetCurrentScreenSize, so a size the mapping cannot match comes back as Unsupported and counts as
 * new. No state is shared between calls.
 */
using System.Drawing;
using System.Windows.Forms;

namespace BreakMyBricks
{
    public class Utilities
    {
        /// <summary>
        ///  Treat null as a valid check that a decimal isn't filled in.
        /// </summary>
        public static bool IsNumericDecimalAndHasData(string theValue)
        {
            // Empty text returns false here as well as null.
            if (string.IsNullOrEmpty(theValue))
            {
                return false;
            }

            return IsNumeric(theValue);
        }

        public static bool IsNumeric(string MayBeANum)
        {
            try
            {
                if (string.IsNullOrEmpty(MayBeANum))
                    return false;

                // Parsing uses the current culture, so whether "1.5" is accepted depends on the
                // decimal separator. The result is discarded, since only success matters.
                double.Parse(MayBeANum);

                return true;
            }
            catch
            {
                // Any exception, such as a format error or overflow, means the text is not
                // numeric.
                return false;
            }
        }

        public static bool IsNewDisplay()
        {
            switch (GetCurrentScreenSize())
            {
                case ScreenResolution.R240x240:
                case ScreenResolution.R240x320:
                case ScreenResolution.R240x400:
                case ScreenResolution.R320x240:
                case ScreenResolution.R320x320:
                case ScreenResolution.R480x640:
                case ScreenResolution.R480x480:
                case ScreenResolution.R400x240:
                case ScreenResolution.R640x480:
                case ScreenResolution.R800x480:
                    // The old displays are only these ten sizes. R480x800 and Unsupported fall
                    // through to the default and count as new.
                    return false;
                default:
                    return true;
            }
        }

        public static ScreenResolution GetCurrentScreenSize()
        {
            Screen screen = Screen.PrimaryScreen;
            // Adding Top back in counts a strip above the working area, such as a top taskbar, so
            // the full screen height is compared.
            int height = screen.WorkingArea.Height + screen.WorkingArea.Top;
            int width = screen.WorkingArea.Width;
            switch (width)
            {
                case 240:
                    switch (height)
                    {
                        case 240:
                            return ScreenResolution.R240x240;
                        case 320:
                            return ScreenResolution.R240x320;
                        case 400:
                            return ScreenResolution.R240x400;
                        default:
                            {
                                break;
                            }
                    }
                    break;
                case 320:
                    switch (height)
                    {
                        case 240:
                            return ScreenResolution.R320x240;
                        case 320:
                            return ScreenResolution.R320x320;
                        default:
                            {
                                break;
                            }
                    }
                    break;
                case 400:
                    // Width alone decides the result for 400, 640 and 800, and height is not
                    // checked. For example, 400 wide at any height gives R400x240.
                    return ScreenResolution.R400x240;
                case 480:
                    switch (height)
                    {
                        case 480:
                            return ScreenResolution.R480x480;
                        case 640:
                            return ScreenResolution.R480x640;
                        case 800:
                            return ScreenResolution.R480x800;
                        default:
                            {
                                break;
                            }
                    }
                    break;
                case 640:
                    return ScreenResolution.R640x480;
                case 800:
                    return ScreenResolution.R800x480;
            }

            // This point is reached for sizes such as 240 wide by 500 high. The assert only fires
            // in debug builds, and execution continues to Unsupported.
            System.Diagnostics.Debug.Assert(false, "Not supported, found width " + width.ToString() + ", height " + height.ToString());

            return ScreenResolution.Unsupported;
        }

        public static Color GetDoNotDrawColor(Image i)
        {
            // The cast throws unless the image is a Bitmap. The top-left pixel's color is used as
            // the color marking what is not drawn.
            Bitmap b = (Bitmap)i;
            return b.GetPixel(0, 0);
        }
    }
}
