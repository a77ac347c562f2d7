// Stand-in for the ad SDK behind GameManager.OpenBannerMax (an ad service, not rebuilt): showing a
// banner marks it as shown for that ad unit; nothing is fetched or displayed.
using System.Collections.Generic;

public static class MaxSdk
{
    public static readonly HashSet<string> shownBanners = new HashSet<string>();

    public static void ShowBanner(string adUnitIdentifier) => shownBanners.Add(adUnitIdentifier);
}
