namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Screen anchor for a banner. Each member has a fixed numeric value, so reordering or
    /// renumbering changes what a stored or passed value means.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// Positions a banner ad at the top of the screen.
        /// </summary>
        Top = 0,

        /// <summary>
        /// Positions a banner ad at the bottom of the screen.
        /// </summary>
        Bottom = 1,

        /// <summary>
        /// Positions a banner ad at the top left of the screen.
        /// </summary>
        TopLeft = 2,

        /// <summary>
        /// Positions a banner ad at the top right of the screen.
        /// </summary>
        TopRight = 3,

        /// <summary>
        /// Positions a banner ad at the bottom left of the screen.
        /// </summary>
        BottomLeft = 4,

        /// <summary>
        /// Positions a banner ad at the bottom right of the screen.
        /// </summary>
        BottomRight = 5,
    };

    /// <summary>
    /// Unknown is 0, so a default-initialized Gender reads as Unknown.
    /// </summary>
    public enum Gender
    {
        Unknown = 0,
        Male = 1,
        Female = 2,
    }
}
