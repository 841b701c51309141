// Stand-ins for the ad and analytics plug-ins. No ad network or analytics service is reached: an ad that
// would show and a screen that would be logged are printed instead.
using System;
using UnityEngine;

public class AdmobAd
{
    static AdmobAd _instance;
    bool _isInterstitialLoaded;

    public static AdmobAd Instance() => _instance ??= new AdmobAd();

    public void LoadInterstitialAd(bool testMode)
    {
        _isInterstitialLoaded = true;
        Console.WriteLine("AdmobAd: interstitial loaded");
    }

    /// <summary>
    /// Shows a loaded ad once; does nothing when none is loaded.
    /// </summary>
    public void ShowInterstitialAd()
    {
        if (_isInterstitialLoaded)
        {
            _isInterstitialLoaded = false;
            Console.WriteLine("AdmobAd: interstitial shown");
        }
    }
}

public class GoogleAnalytics : MonoBehaviour
{
    public static GoogleAnalytics instance;

    void Awake()
    {
        instance = this;
    }

    public void LogScreen(string title) => Console.WriteLine("GoogleAnalytics: screen " + title);
}

/// <summary>
/// The menus hold a field of this type and never use it.
/// </summary>
public class AdsController
{
}
