// Stand-in for the game's ad service: no ad network and no SDK; it prints which ad was asked for.
using System;

public class AdsManager
{
    public static readonly AdsManager Instance = new AdsManager();

    public void ShowHeyzappAmob() => Console.WriteLine("ad: interstitial");
    public void ShowUnityAdd() => Console.WriteLine("ad: video");
    public void ShowBannerAtTop() => Console.WriteLine("ad: banner at top");
    public void HideBanner() => Console.WriteLine("ad: hide banner");
}
