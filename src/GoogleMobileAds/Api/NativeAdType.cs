namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represent all possible types of native ad formats.
    /// </summary>
    public enum NativeAdType
    {
        /// <summary>
        /// CustomTemplate is the only member, so it is also the default value.
        /// </summary>
        CustomTemplate,
    }
}
