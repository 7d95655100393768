/*
 * Drives level 1's triggers by entering them and checks the printed animation and sound lines, the
 * active enemies and which triggers stay active. Door triggers open gates and doors, wake enemies
 * and show the finish; repeat triggers act only while DoorTrigger.isRepeatTrigger is set; the
 * sound trigger respects onlyPlayOnce. The constructor drops the load output, so each test reads
 * only what its own entries print.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class TriggerTests : GameTest
{
    public TriggerTests()
    {
        StartLevel();
        Printed();
    }

    /// <summary>
    /// Counts only objects active in the hierarchy whose name starts with the prefix.
    /// </summary>
    static int ActiveCount(string prefix) => Engine.objects.Count(o => o.name.StartsWith(prefix) && o.activeInHierarchy);

    [Fact]
    public void DoorTriggersOpenTheirDoorsWakeTheirEnemyAndFinish()
    {
        new GameObject("Crate", typeof(Collider));
        // A collider on an object named Crate sets off nothing.
        Named("DoorTrigger1").SendMessage("OnTriggerEnter", Named("Crate").GetComponent<Collider>());
        Assert.Equal("", Printed());

        // Active enemy count after each trigger: trigger 1 wakes none, triggers 2 to 8 wake one
        // each, and trigger 9 adds none.
        int[] enemiesAfter = { 0, 1, 2, 3, 4, 5, 6, 7, 7 };
        for (int i = 1; i <= 9; i++)
        {
            Play("enter DoorTrigger" + i);
            Assert.Equal(enemiesAfter[i - 1], ActiveCount("Enemy"));
        }
        string printed = Printed();
        foreach (string line in new[] { "GateObject1/Gate: GateAnimationIn", "DoorObj1/Gate 1: Door1In", "DoorObj1/Gate 2: Door2In",
            "GateObject1/Gate: GateAnimationOut", "DoorObj3/Gate 1: Door1In", "DoorObj2/Gate 2: Door2In", "GateObject3/Gate: GateAnimationIn",
            "DoorObj4/Gate 1: Door1In", "DoorObj4/Gate 2: Door2In" })
            Assert.Contains("animation " + line, printed);
        Assert.Equal(3, Count(printed, "sound Stone Door: stoneDoorSound"));
        Assert.Equal(4, Count(printed, "sound Metal Gate Door: metalGateSound"));
        Assert.True(Named("Finished").activeInHierarchy);
        // Every door trigger except 5 and 6 is inactive after being entered.
        Assert.Equal(new[] { "DoorTrigger5", "DoorTrigger6" },
            Engine.objects.Where(o => o.name.StartsWith("DoorTrigger") && o.activeInHierarchy).Select(o => o.name));
    }

    [Fact]
    public void RepeatTriggersActOnlyWhileTheFlagIsSet()
    {
        Play("enter RepeatTrigger1", "enter RepeatTrigger2");
        Assert.Equal("", Printed());
        Assert.Equal(2, ActiveCount("RepeatTrigger"));

        // With the flag set, RepeatTrigger1 opens its gate once and deactivates, while
        // RepeatTrigger2 stays active and opens its door on each of its two entries.
        DoorTrigger.isRepeatTrigger = true;
        Play("enter RepeatTrigger1", "enter RepeatTrigger2", "enter RepeatTrigger2");
        string printed = Printed();
        Assert.Contains("animation GateObject2/Gate: GateAnimationIn", printed);
        Assert.Contains("sound Stone Door: stoneDoorSound", printed);
        Assert.False(Named("RepeatTrigger1").activeInHierarchy);
        Assert.Equal(2, Count(printed, "animation DoorObj3/Gate 1: Door1In"));
        Assert.Equal(2, Count(printed, "sound Metal Gate Door"));
    }

    [Fact]
    public void SoundTriggerPlaysOnceOrEachTime()
    {
        Play("enter SoundTrigger", "enter SoundTrigger");
        Assert.Equal(1, Count(Printed(), "sound SoundTrigger: clip"));
        // With onlyPlayOnce false, every entry plays the clip.
        Named("SoundTrigger").GetComponent<PlaySoundOnTrigger>().onlyPlayOnce = false;
        Play("enter SoundTrigger", "enter SoundTrigger");
        Assert.Equal(2, Count(Printed(), "sound SoundTrigger: clip"));
    }
}
