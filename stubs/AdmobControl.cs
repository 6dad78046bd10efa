// Stand-in for the ad service (not its code): an interstitial is loaded on request and shown once.
using System;

public class AdmobControl
{
    public static AdmobControl instance = new AdmobControl();
    bool loaded;

    public void RequestInterstitial()
    {
        loaded = true;
    }

    public void showInterstitial()
    {
        if (!loaded) return;
        loaded = false;
        Console.WriteLine("interstitial shown");
    }
}
