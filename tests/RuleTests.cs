/*
 * Checks pure helpers (rect scaling, touch-to-GUI conversion, angle clamping) and that posting a
 * notification skips observers destroyed by a scene load.
 */
using UnityEngine;
using Xunit;

public class RuleTests : GameTest
{
    [Fact]
    public void GameRectsScaleFrom800x480AndDialogRectsFrom1200x720AndTouchesFlipToGuiPoints()
    {
        Rect game = new Rect(665, 355, 100, 100);
        CommonMethods.scaleRect(ref game);
        // 665 × 1.6 = 1064 and 355 × 1.5 = 532.5, which fits scaling 800×480 up to a 1280×720
        // screen.
        Assert.Equal("(x:1064.0, y:532.5, width:160.0, height:150.0)", game.ToString());
        Rect dialog = new Rect(159, 155, 883, 411);
        CommonMethods.scaleRect(ref dialog, true);
        // Dialog rects use 1200×720: 159 × 1280/1200 ≈ 169.6 and 883 × 1280/1200 ≈ 941.9, while
        // the y values stay unchanged since 720/720 = 1.
        Assert.Equal("(x:169.6, y:155.0, width:941.9, height:411.0)", dialog.ToString());
        // Touch y is counted from the bottom, so 720 − 100 = 620.
        Assert.Equal("(100.00, 620.00, 0.00)", CommonMethods.ConvertToMousePoints(new Vector2(100, 100)).ToString());
    }

    [Fact]
    public void ClampAngleWrapsOneTurnThenClamps()
    {
        // 370 wraps to 10 and −370 to −10 before clamping; 100 and −60 fall outside −40..80 and
        // are clamped to its ends.
        Assert.Equal(10, SmoothLookAt.ClampAngle(370, -40, 80));
        Assert.Equal(-10, SmoothLookAt.ClampAngle(-370, -40, 80));
        Assert.Equal(80, SmoothLookAt.ClampAngle(100, -40, 80));
        Assert.Equal(-40, SmoothLookAt.ClampAngle(-60, -40, 80));
    }

    [Fact]
    public void NotificationsPassOverObserversDestroyedWithTheirScene()
    {
        Engine.LoadLevel(1);
        FireObserver gone = new GameObject("Gun").AddComponent<FireObserver>();
        NotificationCenter.DefaultCenter().AddObserver(gone, "CheckFireSemi");
        // The second load destroys the first Gun, so the post must pass over its stale
        // registration and reach only the new observer.
        Engine.LoadLevel(1);
        FireObserver kept = new GameObject("Gun").AddComponent<FireObserver>();
        NotificationCenter.DefaultCenter().AddObserver(kept, "CheckFireSemi");
        NotificationCenter.DefaultCenter().PostNotification(this, "CheckFireSemi");
        Assert.Empty(gone.received);
        Assert.Single(kept.received);
    }
}
