using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using SWS;
using Xunit;

public class LevelTests : SceneTest
{
    /// <summary>
    /// The level index is set before the build because the level's scripts read it when they start;
    /// the one frame runs their Start methods.
    /// </summary>
    static GameObject StartLevel(int level)
    {
        MainMenue.LevelNo = level;
        Host.Load(1);
        Host.Frame(Program.Step);
        return GameObject.Find("TimeScript");
    }

    static string Shown(string name) => GameObject.Find(name).GetComponent<Text>().text;

    [Fact]
    public void LevelTimer_CountsDownAndEndsInGameOver()
    {
        // Level 2 starts at 90 seconds. Wait(30) is 1500 frames, so the timer shows 1:00 and every
        // screen's time-played slot shows 0:30.
        var t = StartLevel(2).GetComponent<TimeScript>();
        Assert.Equal("1:30", Shown("Timer"));
        Program.Wait(30);
        Assert.Equal("1:00", Shown("Timer"));
        Assert.Equal(new[] { "0:30", "0:30", "0:30" }, System.Array.ConvertAll(t.ShowTime, s => s.text));
        Assert.Equal("0", t.Killed[2].text);
        Assert.Equal("0", t.CoinsText[1].text);
        Assert.Null(GameObject.Find("Lose screen"));

        // 61 more seconds pass the 90-second mark, so game over shows the lose screen and sets
        // timeScale to 0. Slot 0 belongs to the lose screen and reads the full 1:30 played.
        Program.Wait(61);
        Assert.NotNull(GameObject.Find("Lose screen"));
        Assert.Equal(0, Time.timeScale);
        Assert.Equal("1:30", t.ShowTime[0].text);
        // With timeScale at 0, frames still run but deltaTime is 0; the timer settles at 0:00 and
        // totalTime stays at exactly 0.
        Program.Wait(1);
        Assert.Equal("0:00", Shown("Timer"));
        Assert.Equal(0, t.totalTime);
    }

    [Fact]
    public void LevelTimer_OtherLevelsKeepInitailtimeSecondsCarryAndZeroIsFloor()
    {
        // Level 0 starts at 200 seconds, 3:20, unlike level 2.
        var t = StartLevel(0).GetComponent<TimeScript>();
        Assert.Equal("3:20", Shown("Timer"));
        // 119.6 seconds shows as 2:00, not 1:60: the seconds round up to 60 and carry into the
        // minutes.
        t.UpdateLevelTimer(119.6f);
        Assert.Equal("2:00", Shown("Timer"));
        // One frame takes 0.02 from 0.01; the display stops at 0:00 rather than going negative.
        t.totalTime = 0.01f;
        Host.Frame(Program.Step);
        Assert.Equal("0:00", Shown("Timer"));
    }

    [Fact]
    public void DecalDestroyer_GoesAfterLifeTimeUnlessTheClockStops()
    {
        StartLevel(1);
        // Ten seconds at timeScale 0 add nothing to the decal's wait. Back at scale 1, the decal
        // is still there after 4.9 seconds and gone after 5.1, so its lifetime lies between the
        // two.
        Time.timeScale = 0;
        Program.Wait(10);
        Assert.NotNull(GameObject.Find("Decal"));
        Time.timeScale = 1;
        Program.Wait(4.9f);
        Assert.NotNull(GameObject.Find("Decal"));
        Program.Wait(0.2f);
        Assert.Null(GameObject.Find("Decal"));
    }

    [Fact]
    public void WeaponsRotation_Turns20DegreesASecondAboutWorldUp()
    {
        var m = StartMenu();
        var weapon = m.WeaponsArray[0].transform;
        // The weapon is first tilted 30 degrees about its own x axis, so the check can show that
        // the turn is about world up and not about the tilted axis.
        weapon.Rotate(new Vector3(30, 0, 0), Space.Self);
        m.StorePanelFunc(1);
        // One second at 20 degrees a second turns yaw by -20, which eulerAngles reports as 340,
        // while the 30-degree tilt stays on x.
        Program.Wait(1);
        var e = weapon.eulerAngles;
        Assert.Equal(30, e.x, 2);
        Assert.Equal(340, e.y, 2);
        Assert.Equal(0, e.z, 2);
    }

    [Fact]
    public void Movetowards_MovesTheCloud2point4ASecondAndStopsOnTarget()
    {
        StartLevel(1);
        var cloud = GameObject.Find("Cloud").transform;
        Program.Wait(1);
        // StartLevel's frame plus Wait(1) make 51 frames of 0.048 each: 2.448.
        Assert.Equal(2.4f + 2.4f * Program.Step, cloud.position.x, 3);
        // The target is 24 away along x, which takes 10 seconds at 2.4 a second. MoveTowards
        // returns the target itself once it is within one step, so the positions compare equal.
        Program.Wait(10);
        Assert.Equal(GameObject.Find("Cloud target").transform.position, cloud.position);
    }

    [Fact]
    public void Testanimator_KeysSetMove()
    {
        StartLevel(1);
        var a = GameObject.Find("Animated").GetComponent<Animator>();
        Host.Frame(Program.Step, KeyCode.A);
        Assert.Equal(1, a.GetInteger("move"));
        Host.Frame(Program.Step, KeyCode.B);
        Assert.Equal(2, a.GetInteger("move"));
        Host.Frame(Program.Step, KeyCode.C);
        Assert.Equal(3, a.GetInteger("move"));
    }

    [Fact]
    public void Deer_RunsOffWhenThePlayerComesNear()
    {
        StartLevel(1);
        var deer = GameObject.Find("Deer");
        var walk = deer.GetComponent<navMove>();
        // The player starts at the origin, 30 units from the deer, which is too far to react.
        Program.Wait(1);
        Assert.Equal(0, deer.GetComponent<Animator>().GetInteger("Response"));
        Assert.False(walk.moveToPath);

        // At x 25 the player is 5 units away. On that frame the deer switches to the escape path
        // at speed 4 and clears its ijazat flag.
        GameObject.Find("FPS Player").transform.position = new Vector3(25, 0, 0);
        Host.Frame(Program.Step);
        Assert.Equal(3, deer.GetComponent<Animator>().GetInteger("Response"));
        Assert.Equal(4, deer.GetComponent<NavMeshAgent>().speed);
        Assert.Equal("Escape path", walk.pathContainer.gameObject.name);
        Assert.True(walk.onStart && walk.moveToPath);
        Assert.False(deer.GetComponent<testing>().ijazat);
    }

    [Fact]
    public void Deer_ReactsAtTenUnitsOnlyOnce()
    {
        StartLevel(1);
        var deer = GameObject.Find("Deer");
        // At x 20 the distance is exactly 10, and the deer still reacts. Setting its speed back to
        // 1 then shows that it does not react a second time while the player stays close.
        GameObject.Find("FPS Player").transform.position = new Vector3(20, 0, 0);
        Host.Frame(Program.Step);
        Assert.Equal(4, deer.GetComponent<NavMeshAgent>().speed);
        deer.GetComponent<NavMeshAgent>().speed = 1;
        Program.Wait(1);
        Assert.Equal(1, deer.GetComponent<NavMeshAgent>().speed);
    }
}
