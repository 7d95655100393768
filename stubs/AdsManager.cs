// Stand-in for the ad service (not the service): each member prints "ads: <member>" and is kept
// in calls, so that runs can read what reached it.
using System.Collections.Generic;

public class AdsManager
{
    public static readonly List<string> calls = new List<string>();
    static readonly AdsManager instance = new AdsManager();

    static void Call(string member)
    {
        calls.Add(member);
        UnityEngine.Debug.Log("ads: " + member);
    }

    public static AdsManager GetInstance() { Call("GetInstance"); return instance; }
    public void InitiateAds() => Call("InitiateAds");
    public static void OnEnable() => Call("OnEnable");
    public static void ShowBannerAd() => Call("ShowBannerAd");
    public static void ShowBannerBC() => Call("ShowBannerBC");
    public static void ShowAd() => Call("ShowAd");
    public static void HideBannerAd() => Call("HideBannerAd");
    public static void ShowExitAd() => Call("ShowExitAd");
    public static void ShowRate() => Call("ShowRate");
    public static void ShowMoreGames() => Call("ShowMoreGames");
}
