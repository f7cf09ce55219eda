namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents the gender of a user used for more contextual ad serving for better fill.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// Represents an unknown gender.
        /// </summary>
        Unknown,

        /// <summary>
        /// Represents a man.
        /// </summary>
        Male,

        /// <summary>
        /// Represents a woman.
        /// </summary>
        Female
    }
}
