namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Native Ad Type.
    /// </summary>
    public enum NativeAdType
    {

        // Native Custom Template ad.
        CustomTemplate
    };
}
