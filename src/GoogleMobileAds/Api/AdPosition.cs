namespace GoogleMobileAds.Api
{
    /// <summary>
    /// An enum to represent ad positions.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// The values are implicit: Top is 0 and Bottom is 1. Reordering the members changes them.
        /// </summary>
        Top,
        Bottom
    }
}
