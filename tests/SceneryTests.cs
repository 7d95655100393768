/*
 * Plays level 1 and checks timed scenery against what the host prints or reports: the scythe
 * walls' swing cycle, the frame-rate display, the spinner that turns only while visible, camera
 * drags, pinch zoom and pitch limit, accelerometer calibration, and the follower's fixed offset.
 * Each test gets a fresh level from its constructor.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class SceneryTests : GameTest
{
    public SceneryTests() => StartLevel();

    static float Distance(Vector3 v) => (float)Math.Sqrt(v.x * v.x + v.y * v.y + v.z * v.z);

    [Fact]
    public void ScytheWallsSwingTheirAxesInTurnEveryFourteenSeconds()
    {
        // Reads the output since the last check and requires either no scythe lines, or for the
        // given axe one animation on each of the three walls plus one sound from each wall.
        void Swung(string axe)
        {
            string[] lines = Printed().Split('\n');
            Assert.Equal(axe == null ? new string[0] : new[] { 1, 2, 3 }.Select(w => "animation ScythWall" + w + "/" + axe + ": SynthAnimation"),
                lines.Where(l => l.StartsWith("animation ScythWall")));
            Assert.Equal(axe == null ? new string[0] : new[] { "First", "Second", "Third" }.Select(w => "sound Scyth Wall " + w + ": scythwallSound"),
                lines.Where(l => l.StartsWith("sound Scyth")));
        }
        Swung("axe06");
        Play("wait 1");
        Swung(null);
        // Each two-second window holds at most one swing; the pattern fits swings of axe06, axe05,
        // axe04 and axe03 at 0, 2, 4 and 6 s, then silence until the cycle starts again at 14 s.
        foreach (string axe in new[] { "axe05", "axe04", "axe03", null, null, null, "axe06", "axe05", "axe04", "axe03" })
        {
            Play("wait 2");
            Swung(axe);
        }
    }

    [Fact]
    public void FrameRateTextReadsAfterASecond()
    {
        Play("wait 0.9");
        Assert.Null(GameObject.Find("FPS Display"));
        Play("wait 0.2");
        // The pattern expects about 16.7 ms per frame, i.e. about 60 frames per second.
        Assert.Matches(@"^1[67]\.\dms (59|60|61)\.\d\dFPS$", GameObject.Find("FPS Display").guiText.text);
    }

    [Fact]
    public void SpinnerTurnsAboutZOnlyWhileVisible()
    {
        Transform spinner = Named("Spinner").transform;
        float start = spinner.eulerAngles.z;
        Play("wait 1");
        // About 4 degrees per second while visible.
        Assert.InRange(spinner.eulerAngles.z - start, 3.9f, 4.1f);
        spinner.SendMessage("OnBecameInvisible", null);
        float hidden = spinner.eulerAngles.z;
        Play("wait 1");
        Assert.Equal(hidden, spinner.eulerAngles.z);
        spinner.SendMessage("OnBecameVisible", null);
        Play("wait 1");
        Assert.InRange(spinner.eulerAngles.z - hidden, 3.9f, 4.1f);
    }

    [Fact]
    public void DragsTurnTheCameraAndLatchTheOrbitAndPinchZoomsWithinLimits()
    {
        SmoothLookAt look = Named("Main Camera").GetComponent<SmoothLookAt>();
        Transform camera = look.transform;
        Play("down 600 300", "move 0 780 300");
        Assert.True(look.right && !look.left);
        Play("move 0 420 300", "up 0");
        Assert.True(look.left && !look.right);
        float yaw = camera.eulerAngles.y;
        Play("wait 0.5");
        // After release the latched left turn keeps going, about 21 degrees in half a second.
        Assert.InRange(yaw - camera.eulerAngles.y, 20.9f, 21.1f);

        // Spreading the fingers from 200 to 240 apart brings the camera to its near limit of 10;
        // pinching to 100 apart takes it to its far limit of 15.
        Play("down 500 360", "down 700 360", "move 1 740 360");
        Assert.InRange(Distance(camera.position), 9.99f, 10.01f);
        Play("move 1 400 360", "up 0", "up 1");
        Assert.InRange(Distance(camera.position), 14.99f, 15.01f);

        Play("down 600 700");
        for (int i = 0; i < 10; i++) Play("move 0 600 0");
        // Ten upward drags clamp the pitch at 320 degrees, which is −40 wrapped into 0–360.
        Assert.InRange(camera.eulerAngles.x, 319.99f, 320.01f);
    }

    [Fact]
    public void AccelerometerReadingHeldAtStartMapsToStraightDown()
    {
        // A unit-length reading (0.36 + 0.64 = 1) held when the level starts becomes the reference
        // that maps to straight down.
        Input.acceleration = new Vector3(0.6f, 0, -0.8f);
        StartLevel();
        Vector3 down = Named("Main Camera").GetComponent<SmoothLookAt>().getAccelerometer(Input.acceleration);
        Assert.Equal(0, down.x, 4);
        Assert.Equal(0, down.y, 4);
        Assert.Equal(-1, down.z, 4);
    }

    [Fact]
    public void FollowerKeepsItsOffsetToTheTarget()
    {
        Named("Player").transform.position = new Vector3(5, 0, 1);
        host.Frame();
        // The expected position implies an offset of (0, 2, −3) from the player.
        Assert.Equal("(5.00, 2.00, -2.00)", Named("Follower").transform.position.ToString());
    }
}
