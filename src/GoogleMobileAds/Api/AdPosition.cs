namespace GoogleMobileAds.Api
{
    // Possible positions of a banner on the screen.
    public enum AdPosition
    {
        /// <summary>
        /// Implicit values: Top is 0 and Bottom is 1.
        /// </summary>
        Top, Bottom
    }
}
