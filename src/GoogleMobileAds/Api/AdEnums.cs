/*
 * Google Mobile Ads enums for targeting gender and the native ad type.
 */
namespace GoogleMobileAds.Api
{
    public enum Gender
    {
        Unknown,
        Male,
        Female
    }

    public enum NativeAdType
    {
        CustomTemplate
    }
}
