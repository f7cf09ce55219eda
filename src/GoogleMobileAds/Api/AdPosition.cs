namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents a position for where a banner ad should be placed in the game's view.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// A position at the top of the screen.
        /// </summary>
        Top,

        /// <summary>
        /// A position at the bottom of the screen.
        /// </summary>
        Bottom,

        /// <summary>
        /// A position at the top left side of the screen.
        /// </summary>
        TopLeft,

        /// <summary>
        /// A position at the top right side of the screen.
        /// </summary>
        TopRight,

        /// <summary>
        /// A position at the bottom left side of the screen.
        /// </summary>
        BottomLeft,

        /// <summary>
        /// A position at the bottom right side of the screen.
        /// </summary>
        BottomRight
    }
}
