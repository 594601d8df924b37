namespace GoogleMobileAds.Api
{
    // Specifies the user's gender.
    public enum Gender
    {
        /// <summary>
        /// Unknown is zero, so it is the default Gender value.
        /// </summary>
        Unknown = 0,
        Male = 1,
        Female = 2,
    }
}
