/*
 * Drives level 1 through scripted touches, taps, keys and waits, then checks input flags, pause
 * state and time scale, drawn textures, ad-service calls, printed load and animation lines, and
 * fire notifications. The first test maps each on-screen button to the flag its touch sets. Later
 * tests pause and resume, fade out and reload, fire the gun, and leave through the end screen.
 * Each test builds a fresh Host and then loads level 1 in its constructor.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Records every notification delivered to CheckFireSemi so a test can check how many arrived,
/// their sender and their name.
/// </summary>
public class FireObserver : MonoBehaviour
{
    public readonly List<Notification> received = new List<Notification>();

    public virtual void CheckFireSemi(Notification notification)
    {
        received.Add(notification);
    }
}

public class LevelTests : GameTest
{
    public LevelTests() => StartLevel();

    [Fact]
    public void TouchesOnTheScaledButtonsSetAndClearTheInputFlags()
    {
        // Each pair is a touch point and the one flag it must set alone; releasing finger 0 must
        // clear it before the next pair is tried.
        var holds = new[] { ("1144 607", "fireHold"), ("68 450", "useHold"), ("1008 450", "reloadPress"), ("1064 200", "selectNextPress"),
            ("1144 450", "jumpPress"), ("37 637", "leftHold"), ("99 580", "forwardHold"), ("160 637", "rightHold"), ("99 695", "backHold") };
        foreach (var (at, flag) in holds)
        {
            Play("down " + at);
            Assert.Equal(new[] { flag }, Host.InputFlags());
            Play("up 0");
            Assert.Empty(Host.InputFlags());
        }
        // Zoom behaves as a toggle: a press held across a frame leaves zoomHold set after release,
        // and the next tap on the same point clears it.
        Play("down 1008 633");
        host.Frame();
        Play("up 0");
        Assert.Equal(new[] { "zoomHold" }, Host.InputFlags());
        Play("tap 1008 633");
        Assert.Empty(Host.InputFlags());

        // Two fingers on two buttons set both flags at once; releasing them in either order clears
        // them.
        Play("down 1144 607", "down 37 637");
        Assert.Equal(new[] { "fireHold", "leftHold" }, Host.InputFlags());
        Play("up 1", "up 0");

        // Sliding one finger from left to forward to right moves the flag with it, so only the
        // button now under the finger is set.
        Play("down 37 637", "move 0 99 580");
        Assert.Equal(new[] { "forwardHold" }, Host.InputFlags());
        Play("move 0 160 637");
        Assert.Equal(new[] { "rightHold" }, Host.InputFlags());
    }

    [Fact]
    public void PauseButtonAndBackKeyPauseAndResumeUndoesIt()
    {
        Play("tap 60 58");
        Assert.True(ui_buttonsInGame.isPause);
        Assert.Equal(0, Time.timeScale);
        Assert.True(Drawn("tx_pauseBG"));
        // The banner request is the third-last ad call, so two more calls follow it when the pause
        // opens.
        Assert.Equal("ShowBannerAd", AdsManager.calls[^3]);
        // While paused, a press on the fire button sets no flag.
        Play("down 1144 607");
        Assert.Empty(Host.InputFlags());

        Play("up 0", "tap 640 341");
        Assert.False(ui_buttonsInGame.isPause);
        Assert.Equal(1, Time.timeScale);
        Assert.False(Drawn("tx_pauseBG"));
        Assert.Equal("HideBannerAd", AdsManager.calls.Last());

        Play("key escape");
        Assert.True(ui_buttonsInGame.isPause);
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void RestartFadesToBlackThenReloadsAndHomeLoadsTheMenu()
    {
        // Escape pauses and the tap chooses restart; the expected colour after one second is black
        // at about half alpha, and the reload printed after a further 1.05 s means the fade takes
        // about two seconds.
        Play("key escape", "tap 424 457", "wait 1");
        Assert.True(Drawn("whiteTexture"));
        Assert.Equal(0, GUI.color.r);
        Assert.InRange(GUI.color.a, 0.45f, 0.55f);
        Printed();
        Play("wait 1.05");
        Assert.Contains("level 1 loaded", Printed());
        host.Frame();
        // After the reload both flags are false and time runs again, so a reload made while paused
        // does not leave the level frozen.
        Assert.False(ui_buttonsInGame.isPause || ui_buttonsInGame.isLoading);
        Assert.Equal(1, Time.timeScale);

        // The home choice loads level 0 with the time scale back at 1.
        Play("key escape", "tap 880 457");
        Assert.Equal(0, Application.loadedLevel);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void FireButtonPostsCheckFireSemiUnlessPausedOrDead()
    {
        FireObserver observer = new GameObject("Gun").AddComponent<FireObserver>();
        NotificationCenter.DefaultCenter().AddObserver(observer, "CheckFireSemi");
        Printed();
        // A point inside the fire button posts exactly one CheckFireSemi with the FireButton
        // component as sender and starts the breath animation.
        Play("down 1180 570");
        Notification notification = Assert.Single(observer.received);
        Assert.Same(Named("FireButton").GetComponent<FireButton>(), notification.sender);
        Assert.Equal("CheckFireSemi", notification.name);
        Assert.Contains("animation BreathAnim: Breath2", Printed());
        Play("up 0");

        observer.received.Clear();
        // Neither a pause nor a maxHealth of 0 lets a fire tap post anything.
        GameController.isPause = true;
        Play("tap 1180 570");
        GameController.isPause = false;
        GameController.maxHealth = 0;
        Play("tap 1180 570");
        Assert.Empty(observer.received);
    }

    [Fact]
    public void EndScreenRestartReloadsTheLevelAndMenuLoadsTheMenu()
    {
        // Entering the last door trigger brings up the end screen, whose two buttons restart the
        // level or load the menu.
        Play("enter DoorTrigger9");
        Printed();
        Play("tap 600 350");
        string printed = Printed();
        Assert.Contains("activity indicator started", printed);
        Assert.Contains("level 1 loaded", printed);

        Play("enter DoorTrigger9", "tap 780 350");
        Assert.Equal(0, Application.loadedLevel);
    }
}
