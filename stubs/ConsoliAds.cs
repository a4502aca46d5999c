// Stand-in for the ConsoliAds ad network. There is no ad network here: each ad asked for is written to
// standard output.
using System;

public class ConsoliAds
{
    public static readonly ConsoliAds Instance = new ConsoliAds();

    public void ShowInterstitial(int index) { Console.WriteLine("ad: interstitial " + index); }

    public void ShowBanner(int index) { Console.WriteLine("ad: banner " + index); }
}
