namespace GoogleMobileAds.Api
{
    // Gender options used to pass as a user parameter when making an ad request.
    public enum Gender
    {
        /// <summary>
        /// Unknown is 0, so a default Gender means Unknown.
        /// </summary>
        Unknown, Male, Female
    }
}
