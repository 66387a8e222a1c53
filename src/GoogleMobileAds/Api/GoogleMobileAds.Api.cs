/*
 * Declares Gender, with Unknown at zero, and the single native ad type.
 */
namespace GoogleMobileAds.Api
{
    public enum Gender
    {
        Unknown = 0, Male, Female
    }

    public enum NativeAdType
    {
        CustomTemplate
    }
}
