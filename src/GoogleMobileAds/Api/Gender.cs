/*
 * Gender values, with Unknown as 0, that an ad request can carry.
 */
namespace GoogleMobileAds.Api
{
    public enum Gender
    {
        Unknown = 0,
        Male = 1,
        Female = 2
    }
}
