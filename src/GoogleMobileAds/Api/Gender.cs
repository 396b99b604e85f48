namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Gender of user as specified in mediation networks using NetworkExtras.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// Unknown is 0, so a default Gender reads as Unknown.
        /// </summary>
        Unknown = 0x0,
        Male = 0x1,
        Female = 0x2,
    }
}
