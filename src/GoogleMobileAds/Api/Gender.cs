using GoogleMobileAds.Common;
using System.Diagnostics.CodeAnalysis;

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Set the global gender so that Google can return more relevant ads.
    /// </summary>
    /// @video{VID_802_500_GMA_public_Android_unity_targeting_gender}
    public enum Gender
    {
        /// <summary>
        /// Unknown is declared first, so it is the default value (0) of any unset Gender.
        /// </summary>
        Unknown,
        Male,
        Female
    }
}
