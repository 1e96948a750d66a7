namespace GoogleMobileAds.Api
{
    /// <summary>
    /// An enum to represent the gender.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// Unknown is 0, which is the default value of an unset Gender field.
        /// </summary>
        Unknown,
        Male,
        Female,
    }
}
