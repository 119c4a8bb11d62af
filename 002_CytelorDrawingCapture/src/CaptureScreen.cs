namespace Cytelor.Drawing.Capture
{
    /// <summary>
    /// Which screens ScreenCapturer captures and how several screens are laid out.
    /// </summary>
    public enum CaptureScreen
    {
        /// <summary>
        /// The primary screen.
        /// </summary>
        PrimaryScreen,
        /// <summary>
        /// The screen at ScreenCapturer.AutoScreen.
        /// </summary>
        AutoScreen,
        /// <summary>
        /// The screen at ScreenCapturer.CustomScreen.
        /// </summary>
        CustomScreen,
        /// <summary>
        /// One drawing per screen.
        /// </summary>
        AllScreensSet,
        /// <summary>
        /// All screens in one drawing, in a row.
        /// </summary>
        AllScreensLeftToRight,
        /// <summary>
        /// All screens in one drawing, in a column.
        /// </summary>
        AllScreensTopToBottom,
        /// <summary>
        /// All screens in one drawing, each shifted by a tenth of its size.
        /// </summary>
        AllScreensCascade
    }
}
