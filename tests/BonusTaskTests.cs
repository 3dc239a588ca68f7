/*
 * Tests level 1's bonus tasks: each test builds the level through Scenes.Level with detector
 * objects added under its root, starts it through Play, then moves the user car, fakes collisions
 * or switches cameras while Host.Frame or Host.Run advances time. The checks read the star2 and
 * star3 flags and counters of the rule's InGameMission, the info bar, the task panel's text
 * colours and the BestStar2 object. Drive and Hit go through CarParkGameRule.single, so they need
 * a level started by Play first.
 */
using System;
using UnityEngine;
using Xunit;

public class BonusTaskTests : GameTest
{
    // Level 1 with the given detectors; off leaves out the level's own no-hit and time tasks.
    static CarParkGameRule Play(Action<Transform> extra, bool off = true)
    {
        // The asset is registered before StartLevel, so the detectors that extra adds belong to
        // the level the rule loads; with off true the level's NoHit and InTime objects are
        // deactivated.
        Host.Asset("Level/Level1", Scenes.Level(1, t =>
        {
            t.Find("NoHit").gameObject.SetActive(!off);
            t.Find("InTime").gameObject.SetActive(!off);
            extra(t);
        }));
        return StartLevel();
    }

    // The player drives: the car moves by step each frame.
    static void Drive(Vector3 step, int frames)
    {
        for (int i = 0; i < frames; i++)
        {
            // The car moves only by this position change before each frame, with no physics; the
            // speed and distance asserts rest on these steps.
            CarParkGameRule.single.userCar.transform.position += step;
            Host.Frame();
        }
    }

    static void Hit(int layer)
    {
        GameObject other = new GameObject("Other") { layer = layer };
        // No physical contact happens: OnCollisionEnter is sent to the user car with a new object
        // on the given layer as the other party.
        CarParkGameRule.single.userCar.SendMessage("OnCollisionEnter", new Collision { gameObject = other });
    }

    // The level's no-hit zone, moved off the start.
    static void Zone(Transform t)
    {
        Transform zone = t.Find("NoHitZone");
        // The 10-wide box is centred on local x 30; HitsCountOnlyInTheZone drives 30 units along x
        // toward it.
        zone.localPosition = new Vector3(30, 0, 0);
        zone.GetComponent<BoxCollider>().size = new Vector3(10, 5, 10);
    }

    [Fact]
    public void ALeftBayFailsTheParkTask()
    {
        CarParkGameRule rule = Play(t => Scenes.Add<ParkFaildetect>("ParkFail", t));
        InGameMission mission = rule.ingameMission;
        Assert.True(mission.star2);
        // Entering the park area alone keeps star2; driving back to the start point afterwards is
        // expected to count one park failure, clear star2 and remove the ParkFail detector.
        Scenes.DriveTo(UnityEngine.Object.FindObjectOfType<ParkArea>().transform);
        Host.Run(0.5f);
        Assert.True(mission.star2);
        Scenes.DriveTo(GameObject.Find("StartPoint--Done").transform);
        Host.Run(0.5f);
        MissionInfoUI bar = rule.uiCtrl.missionInfoUI;
        Assert.Equal(1, mission.parkFailTimes);
        Assert.False(mission.star2);
        Assert.False(GameObject.Find("ParkFail"));
        Assert.Equal("TASK1 Do not hit other cars", bar.infoText.text);
        Assert.True(bar.FailImage.enabled && !bar.SuccessImage.enabled);
        // 27 is the length of "TASK1 Do not hit other cars", the text just asserted, so the bar is
        // expected to be 50 wide plus 8 per character: 50 + 216 = 266.
        Assert.Equal(50 + 8 * 27, bar.GetComponent<RectTransform>().sizeDelta.x);
        Assert.Equal(Color.red, rule.taskpanel.taskTexts[1].color);
        Assert.False(GameObject.Find("BestStar2"));
    }

    [Fact]
    public void TheFirstPersonViewCompletesATask()
    {
        CarParkGameRule rule = Play(t => Scenes.Add<FirstCameraDetect>("Cab", t).keepTime = 1);
        Host.Run(0.5f);
        Assert.False(rule.ingameMission.star2);
        // Switching with the first camera button, then letting 1.1 s pass, exceeds keepTime, 1 s,
        // and is expected to complete the task.
        rule.ChangeCameraByName(rule.uiCtrl.cameraButtons[0].gameObject);
        Host.Run(1.1f);
        Assert.True(rule.ingameMission.star2);
        Assert.True(GameObject.Find("BestStar2"));
        Assert.Equal(Color.green, rule.taskpanel.taskTexts[1].color);
        Assert.True(rule.uiCtrl.missionInfoUI.SuccessImage.enabled);
    }

    [Fact]
    public void TheCarFeedsTheCounters()
    {
        CarParkGameRule rule = Play(t =>
        {
            Zone(t);
            Scenes.Add<CarDistanceDetect>("Far", t).distance = 20;
            Scenes.Add<KeepMaxSpeedDetect>("Fast", t).missionId = 3;
        });
        InGameMission mission = rule.ingameMission;
        // The expected values agree with a 0.02 s frame: 1 unit a frame is 50 units per second and
        // 50 × 3.6 = 180; 30 frames of 1 unit give the distance of 30 and 0.6 s at top speed.
        Drive(Vector3.right, 30);
        Assert.Equal(180, mission.nowCarspeed, 1);
        Assert.Equal(30, mission.totalRunDistance, 1);
        Assert.Equal(0.6f, mission.maxSpeedKeepTime, 2);
        Assert.True(mission.star2);
        Assert.False(mission.star3);
        Host.Frame();
        Assert.Equal(0, mission.nowCarspeed);
        Hit(LayerMask.NameToLayer("NpcCar"));
        Assert.Equal(1, mission.totalHitTimes);
        Assert.Equal(1, mission.npcHitTimes);
    }

    [Fact]
    public void HitsCountOnlyInTheZoneAndOnlyNpcWhenAsked()
    {
        CarParkGameRule rule = Play(t =>
        {
            Zone(t);
            CarHitDetect npc = Scenes.Add<CarHitDetect>("Npc", t);
            npc.onlyNpc = true;
            npc.missionId = 3;
        }, false);
        InGameMission mission = rule.ingameMission;
        // This NPC hit comes at the start, before the drive toward the zone, and is expected to
        // count nowhere, so both stars stay.
        Hit(LayerMask.NameToLayer("NpcCar"));
        Host.Frame();
        Assert.Equal(0, mission.totalHitTimes);
        Assert.True(mission.star2 && mission.star3);
        Drive(Vector3.right, 30);
        // After the drive, a layer-0 hit is expected to fail only the level's no-hit task (star2),
        // since the missionId 3 detector takes NPC hits only; the NPC hit below fails star3.
        Hit(0);
        Host.Frame();
        Assert.False(mission.star2);
        Assert.True(mission.star3);
        Hit(LayerMask.NameToLayer("NpcCar"));
        Host.Frame();
        Assert.False(mission.star3);
    }

    [Fact]
    public void TheLowSpeedBudgetIsNeverRefilled()
    {
        CarParkGameRule rule = Play(t =>
        {
            LowSpeedDetect slow = Scenes.Add<LowSpeedDetect>("Slow", t);
            slow.keepTime = 1;
        });
        // keepTime is 1 s, yet the task is expected to fail between 0.4 s and 0.6 s after the
        // drive ends, so part of the budget is already spent during the drive.
        Drive(Vector3.right * 0.5f, 50);
        Host.Run(0.4f);
        Assert.True(rule.ingameMission.star2);
        Host.Run(0.2f);
        Assert.False(rule.ingameMission.star2);
    }

    [Fact]
    public void TheTimeTaskFailsBelowTimeLessMaxTime()
    {
        // Level 1's time is 120 s and its time task allows 90: it fails once 30 s are left.
        CarParkGameRule rule = Play(t => { }, false);
        // 89 s in 0.25 s steps leaves 31 s of 120; the next 1.5 s pass the 30 s mark and fail the
        // time task, while the no-hit task (star2) holds.
        Host.Run(89, 0.25f);
        Assert.True(rule.ingameMission.star3);
        Host.Run(1.5f, 0.25f);
        Assert.False(rule.ingameMission.star3);
        Assert.True(rule.ingameMission.star2);
    }

    [Fact]
    public void CarNeedsAreCheckedTwoSecondsAfterTheStart()
    {
        CarParkGameRule rule = Play(t =>
        {
            CarNeedDetect all = Scenes.Add<CarNeedDetect>("All", t);
            all.needCar = all.needPaint = all.needWheel = true;
            all.CarName = "car1";
            foreach (string need in new[] { "Car", "Paint", "Wheel", "Full" })
            {
                CarNeedDetect d = Scenes.Add<CarNeedDetect>(need, t);
                d.missionId = 3;
                d.CarName = "car2";
                d.paintId = d.wheelId = 2;
                d.needCar = need == "Car";
                d.needPaint = need == "Paint";
                d.needWheel = need == "Wheel";
                d.needFullLevel = need == "Full";
            }
        });
        // The detectors are expected to check between 1.4 s and 1.6 s after the start: the car1
        // detector passes star2, and none of the car2 detectors passes star3.
        Host.Run(1.4f);
        Assert.False(rule.ingameMission.star2);
        Host.Run(0.2f);
        Assert.True(rule.ingameMission.star2);
        Assert.False(rule.ingameMission.star3);
        GameDataEditor.GDECarData car;
        global::Main.Sington().GetGameDate().TryGetCustom("car1", out car);
        // Car1's level is raised to 5 in the game data and Detect is sent straight to the Full
        // detector, without waiting for a timed check; star3 is expected to pass.
        car.nowLevel = 5;
        GameObject.Find("Full").SendMessage("Detect");
        Assert.True(rule.ingameMission.star3);
    }

    [Fact]
    public void InfoBarsShowOneAtATime()
    {
        CarParkGameRule rule = Play(t => { });
        MissionInfoUI bar = rule.uiCtrl.missionInfoUI;
        rule.CompleteInGameMission(2);
        rule.FailInGameMission(3);
        // Only one bar shows at a time: the fail waits in infoList while the first bar stays for
        // between 2.4 s and 2.6 s, then replaces it.
        Assert.Equal("TASK1 Do not hit other cars", bar.infoText.text);
        Assert.Single(bar.infoList);
        Host.Run(2.4f);
        Assert.Equal("TASK1 Do not hit other cars", bar.infoText.text);
        Host.Run(0.2f);
        Assert.Equal("TASK2 Finish within 90 seconds", bar.infoText.text);
        Assert.True(bar.FailImage.enabled);
        Assert.Empty(bar.infoList);
    }

    [Fact]
    public void ARecordIsWrittenAndReadBack()
    {
        CarHitDetect hit = Scenes.Add<CarHitDetect>("Hit");
        hit.GetExData();
        // GetExData is expected to record each field as a name and value, here CarHitDetect's
        // defaults in this order.
        Assert.Equal(new[] { "onlyNpc=False", "missionId=2", "maxTime=1" }, hit.exData.ConvertAll(d => d.Name + "=" + d.value));
        MissionNode node = Scenes.Add<MissionNode>("Back");
        node.jumpType = MissionNode.JumpType.BACK;
        node.GetExData();
        MissionNode copy = Scenes.Add<MissionNode>("Copy");
        // Applying Back's record to another node is expected to restore its jump type and also its
        // name.
        copy.SetExData(node.exData);
        Assert.Equal("Back", copy.name);
        Assert.Equal(MissionNode.JumpType.BACK, copy.jumpType);
    }
}
