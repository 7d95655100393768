/*
 * Covers the main menu: the music and sound buttons and the settings they store, the start
 * button's level load, and the ad calls made when the menu is enabled and when its buttons or the
 * back key are used.
 */
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void MusicButtonTurnsTheBackgroundSoundOffAndOnAndStoresIt()
    {
        Play("tap 812 108");
        Assert.Null(GameObject.Find("BackgroundSound"));
        Assert.Equal("OFF", PlayerPrefs.GetString("MusicStatus"));
        Play("tap 812 108");
        Assert.NotNull(GameObject.Find("BackgroundSound"));
        Assert.Equal("ON", PlayerPrefs.GetString("MusicStatus"));

        // A stored OFF is honoured on the next menu load: no background sound object, and the
        // music-off texture drawn.
        PlayerPrefs.SetString("MusicStatus", "OFF");
        Engine.LoadLevel(0);
        host.Frame();
        Assert.Null(GameObject.Find("BackgroundSound"));
        Assert.True(Drawn("musicOffBtnTexture"));
    }

    [Fact]
    public void SoundOffMutesTheLevelAndTheWalls()
    {
        Play("tap 992 108");
        Assert.False(MainMenue.isSound);
        Assert.Equal("OFF", PlayerPrefs.GetString("SoundStatus"));

        // With sound off, starting the level sets the listener volume to 0 and removes the three
        // scythe-wall sound objects.
        Play("tap 200 90", "wait 0.1");
        Assert.Equal(0, AudioListener.volume);
        Assert.Null(GameObject.Find("Scyth Wall First"));
        Assert.Null(GameObject.Find("Scyth Wall Second"));
        Assert.Null(GameObject.Find("Scyth Wall Third"));
    }

    [Fact]
    public void StartButtonLoadsTheLevelWithTheActivityIndicator()
    {
        Play("tap 200 90");
        string printed = Printed();
        Assert.Contains("activity indicator started", printed);
        Assert.Contains("level 1 loaded", printed);
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void EnablingTheMenuAndItsButtonsAndBackKeyReachTheAdService()
    {
        // The constructor clears the call list before the Host is built, so it holds only the
        // calls made while the menu starts.
        Assert.Equal(new[] { "GetInstance", "InitiateAds", "OnEnable", "ShowBannerAd", "ShowBannerBC", "ShowAd" }, AdsManager.calls);
        AdsManager.calls.Clear();
        Play("tap 1171 108", "tap 1171 288", "key escape");
        Assert.Equal(new[] { "ShowRate", "ShowMoreGames", "ShowExitAd" }, AdsManager.calls);
    }
}
