// Stand-in for the DetectHeadset plug-in (not rebuilt): a headset is plugged in unless HEADSET is "unplugged".
using System;

public class DetectHeadset
{
    public static bool Detect() { return Environment.GetEnvironmentVariable("HEADSET") != "unplugged"; }
}
