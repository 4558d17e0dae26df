namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents the position to render AdView.
    /// </summary>

    public enum AdPosition
    {
        /// <summary>
        /// Screen anchor for an AdView; Center puts it in the middle of the screen.
        /// </summary>
        Top,
        Bottom,
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight,
        Center

    }
}
