// Stand-in for the device assembly Microsoft.WindowsCE.Forms, which no registry serves. Only the
// screen orientation that BaseClass reads is here, handed on to the desktop framework.
using System.Windows.Forms;

namespace Microsoft.WindowsCE.Forms
{
    public static class SystemSettings
    {
        public static ScreenOrientation ScreenOrientation
        {
            get { return SystemInformation.ScreenOrientation; }
        }
    }
}
