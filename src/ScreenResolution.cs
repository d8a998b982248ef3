namespace BreakMyBricks
{
    /// <summary>
    /// The screen sizes the layout knows, as width by height. Utilities.GetCurrentScreenSize maps
    /// the screen to one of them.
    /// </summary>
    public enum ScreenResolution
    {
        R240x240,
        R240x320,
        R240x400,
        R320x240,
        R320x320,
        R400x240,
        R480x480,
        R480x640,
        R480x800,
        R640x480,
        R800x480,
        Unsupported
    }
}
