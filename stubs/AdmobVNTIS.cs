// Stand-in for the AdmobVNTIS ad plug-in (not rebuilt): no ad is shown, each call prints what it was asked.
using System;

public class AdmobVNTIS
{
    public static void _hideBanner() { Console.WriteLine("Ad: hide banner"); }
}

public class AdmobVNTIS_Interstitial
{
    public static AdmobVNTIS_Interstitial _get()
    {
        Console.WriteLine("Ad: get interstitial");
        return new AdmobVNTIS_Interstitial();
    }

    public static void _showInterstitialImmediately() { Console.WriteLine("Ad: show interstitial"); }
}
