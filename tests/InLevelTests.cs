// The parts of a level, as the ingame scene puts them together.
using DarkTonic.MasterAudio;
using UnityEngine;
using Xunit;

public class InLevelTests : GameTest
{
    /// <summary>
    /// An info dialog in the scene; these tests open one at a time.
    /// </summary>
    static InfoWindowsCtrl Dialog() => Object.FindObjectOfType<InfoWindowsCtrl>();

    // A trigger zone around a point.
    static T Zone<T>(Vector3 at) where T : Component => Scenes.Box("Zone", null, at, Vector3.one * 10).gameObject.AddComponent<T>();

    static CarParkGameRule TimeOut()
    {
        // 0.01 s left runs out on the next frame: time stops and the continue-by-ad dialog opens.
        CarParkGameRule rule = StartLevel();
        rule.time = 0.01f;
        Host.Frame();
        Assert.Equal(0, TimeManager.scale);
        Assert.Equal("Do you want to watch ad to continue the game?", Dialog().infoText.text);
        return rule;
    }

    [Fact]
    public void TimeOutYesAddsTheLevelTime()
    {
        CarParkGameRule rule = TimeOut();
        // Yes resumes time and refills the clock to the level's 120 s, to within a second.
        Dialog().OnYes();
        Host.Frame();
        Assert.Equal(1, TimeManager.scale);
        Assert.InRange(rule.time, 119, 120);
    }

    [Fact]
    public void TimeOutNoShowsTimeOutThenTheFailPanel()
    {
        CarParkGameRule rule = TimeOut();
        // No shows Time Out! at once and the fail panel about 1 s later, with the music playlist
        // stopped.
        Dialog().OnNo();
        Host.Frame();
        Assert.Equal("Time Out!", rule.uiCtrl.infoText.text);
        Assert.False(rule.uiCtrl.fail.activeSelf);
        Host.Run(1.1f);
        Assert.True(rule.uiCtrl.fail.activeSelf);
        Assert.Null(MasterAudio.PlaylistName);
    }

    [Fact]
    public void FreeModeTimeCountsUp()
    {
        Scenes.EnterFreeMode();
        // The free-mode level asset is replaced by the FreeMode prefab before the level loads.
        Host.Asset("Level/Level_FreeMode", Host.Prefab("FreeMode"));
        CarParkGameRule rule = StartLevel();
        // Straight after the start the clock reads about 1.5 rather than a level's full time.
        Assert.Equal(1.5f, rule.time, 1);
    }

    [Fact]
    public void DeadZoneIsAnAccidentThenAFail()
    {
        CarParkGameRule rule = StartLevel();
        Vector3 crash = rule.userCar.transform.position;
        // A dead zone right on the car triggers at once.
        Zone<DeadZone>(crash);
        Host.Run(1.1f);
        // The camera stays on the crash point, time slows to half and Accident! shows; the fail
        // panel opens between 2.9 and 3.2 s in.
        Assert.Equal(crash, rule.followCamera.target.position);
        Assert.Equal(0.5f, TimeManager.scale);
        Assert.Equal("Accident!", rule.uiCtrl.infoText.text);
        Host.Run(1.8f);
        Assert.False(rule.uiCtrl.fail.activeSelf);
        Host.Run(0.3f);
        Assert.True(rule.uiCtrl.fail.activeSelf);
    }

    [Fact]
    public void PauseStopsTimeAndDpadUntilHidden()
    {
        CarParkGameRule rule = StartLevel();
        var dpad = Object.FindObjectOfType<CnControls.DpadInputHelper>();
        // Pausing stops time, disables the d-pad and shows the panel.
        rule.ShowPause();
        Host.Run(0.5f);
        Assert.Equal(0, TimeManager.scale);
        Assert.False(dpad.enabled);
        Assert.True(rule.uiCtrl.pause.activeSelf);
        // Paused again within the second of the resume, the panel stays.
        rule.HidePause();
        Host.Run(0.5f);
        rule.ShowPause();
        Host.Run(1);
        Assert.True(rule.uiCtrl.pause.activeSelf);
        // After more than a second hidden, the game runs again with the d-pad and the panel back
        // to normal.
        rule.HidePause();
        Host.Run(1.1f);
        Assert.Equal(1, TimeManager.scale);
        Assert.True(dpad.enabled);
        Assert.False(rule.uiCtrl.pause.activeSelf);

        // With control taken from the car, pausing does nothing.
        rule.userCar.canControl = false;
        rule.ShowPause();
        Assert.Equal(1, TimeManager.scale);
        Assert.False(rule.uiCtrl.pause.activeSelf);
    }

    [Fact]
    public void CameraButtonsChangeTheView()
    {
        CarParkGameRule rule = StartLevel();
        TwoStateButton[] buttons = rule.uiCtrl.cameraButtons;
        CarMachineCtrl machine = rule.userCar.GetComponent<CarMachineCtrl>();
        // The first-person view shows the cab and its arrow and counts its keep time; switching to
        // the AI view hides both and holds the count near 1 s.
        rule.ChangeCameraByName(buttons[0].gameObject);
        Host.Run(1);
        Assert.Equal("FristCamera", rule.followCamera.nowFollowData.name);
        Assert.False(buttons[3].selectLook.activeSelf);
        Assert.True(machine.cab.activeSelf);
        Assert.NotNull(GameObject.Find("ArrowInCab"));
        Assert.InRange(rule.ingameMission.firstCameraKeepTime, 0.9f, 1.1f);
        rule.ChangeCameraByName(buttons[1].gameObject);
        Host.Run(1);
        Assert.Equal("AICamera", rule.followCamera.nowFollowData.name);
        Assert.False(machine.cab.activeSelf);
        Assert.Null(GameObject.Find("ArrowInCab"));
        Assert.InRange(rule.ingameMission.firstCameraKeepTime, 0.9f, 1.1f);
    }

    [Fact]
    public void BackViewSwapsFarAndNear()
    {
        CarParkGameRule rule = StartLevel();
        // The far back view renames the back button and switches to CarBack2; the near one, chosen
        // while another view is active, renames the button back but keeps that view.
        rule.ChangeBackCameraFar();
        Assert.Equal("CarBack2", rule.uiCtrl.cameraButtons[3].buttonName);
        Assert.Equal("CarBack2", rule.followCamera.nowFollowData.name);
        rule.ChangeCameraByName(rule.uiCtrl.cameraButtons[1].gameObject);
        rule.ChangeBackCameraNear();
        Assert.Equal("CarBack", rule.uiCtrl.cameraButtons[3].buttonName);
        Assert.Equal("AICamera", rule.followCamera.nowFollowData.name);
    }

    [Fact]
    public void BackCameraTriggerTiltsWhileInside()
    {
        CarParkGameRule rule = StartLevel();
        var deal = rule.followCamera.GetComponent<CarBackCameraDeal>();
        // A back-camera zone on the car tilts the camera; leaving the zone clears the tilt, and
        // disabling it does so without a frame.
        var zone = Zone<UseCarBackCameraTrigger>(rule.userCar.transform.position);
        Host.Frame();
        Assert.True(deal.useAngel);
        rule.userCar.transform.position += new Vector3(0, 0, 30);
        Host.Frame();
        Assert.False(deal.useAngel);
        rule.userCar.transform.position -= new Vector3(0, 0, 30);
        Host.Frame();
        Assert.True(deal.useAngel);
        zone.gameObject.SetActive(false);
        Assert.False(deal.useAngel);
    }

    [Fact]
    public void RadioPlaysTheNextClipAndWraps()
    {
        CarParkGameRule rule = StartLevel();
        // Key A steps the radio on from the first clip; after Radio 3 comes an empty name with the
        // playlist off, then Radio 1 back on the InGame playlist.
        Host.Press(KeyCode.A);
        Host.Frame();
        Assert.Equal("Radio2", MasterAudio.ClipName);
        Assert.Equal("Radio 3", rule.PlayNextMuisc());
        Assert.Equal("", rule.PlayNextMuisc());
        Assert.Null(MasterAudio.PlaylistName);
        Assert.Equal("Radio 1", rule.PlayNextMuisc());
        Assert.Equal("InGame", MasterAudio.PlaylistName);
    }

    [Fact]
    public void ResetPutsCarAndTrailerAtTheSavedPoint()
    {
        CarParkGameRule rule = StartLevel();
        Transform car = rule.userCar.transform;
        GameObject trailer = Scenes.Obj("Trailer");
        // A moving trailer hooked to the car and a traffic car are added, the saved point is set
        // to (5, 0, 5) facing 90°, and the car is turned upside down.
        trailer.AddComponent<Rigidbody>().velocity = Vector3.one;
        car.GetComponent<PartyBus>().nowConnetBody = trailer;
        GameObject traffic = Scenes.Obj("TrafficCar");
        rule.trafficSystem.cars.Add(traffic);
        rule.trafficSystem.FreashPoint(new Vector3(5, 0, 5), new Vector3(0, 90, 0));
        car.eulerAngles = new Vector3(0, 0, 180);
        rule.ResetCarPosition();
        Host.Run(0.65f);
        Assert.True(traffic == null);
        // Reset removes the traffic car, places the car 3 units above the saved point with the
        // trailer at its Connect child, keeps it kinematic until about 0.7 s and clears the
        // trailer's speed.
        Assert.Equal(new Vector3(5, 3, 5), car.position);
        Assert.Equal(car.Find("Connect").position, trailer.transform.position);
        Assert.True(car.GetComponent<Rigidbody>().isKinematic);
        Host.Run(0.1f);
        Assert.False(car.GetComponent<Rigidbody>().isKinematic);
        Assert.Equal(Vector3.zero, trailer.GetComponent<Rigidbody>().velocity);
    }

    [Fact]
    public void ArrowPointsAtOtherTargetsInsideTheZone()
    {
        CarParkGameRule rule = StartLevel();
        Transform other = Scenes.Obj("Other").transform;
        rule.ingameMission.othertarget.Add(other);
        // Inside the zone the arrow turns red on the other target; with the list empty it turns
        // green on the park target.
        Zone<OtherMissionTrigger>(rule.userCar.transform.position);
        Host.Run(1);
        Assert.Equal(other, rule.arrow.lookTarget);
        Assert.Equal(Color.red, rule.arrow.arrowMat.color);
        rule.ingameMission.othertarget.Clear();
        Host.Run(2);
        Assert.StartsWith("Park", rule.arrow.lookTarget.name);
        Assert.Equal(Color.green, rule.arrow.arrowMat.color);
    }

    [Fact]
    public void TubeAndHitZones()
    {
        CarParkGameRule rule = StartLevel();
        // Weather 4 turns rain on; inside the tube zone rain hides and the no-hit flag is set, and
        // 30 units away both return.
        rule.sceneChanger.SetWeather4();
        Zone<Tubetrigger>(rule.userCar.transform.position);
        Host.Frame();
        Assert.False(rule.sceneChanger.rain.activeSelf);
        Assert.True(rule.ingameMission.isInCanNotHitTrigger);
        rule.userCar.transform.position += new Vector3(30, 0, 0);
        Host.Frame();
        Assert.True(rule.sceneChanger.rain.activeSelf);
        Assert.False(rule.ingameMission.isInCanNotHitTrigger);
    }

    [Fact]
    public void MenuAndLevelSelectGoThroughLoading()
    {
        // The menu and level select both pass through Loading; the menu reaches Cover on the next
        // frame.
        StartLevel().OnMenu();
        Host.Frame();
        Assert.Equal("Loading", Application.loadedLevelName);
        Host.Frame();
        Assert.Equal("Cover", Application.loadedLevelName);
        StartLevel().OnLevelSelect();
        Host.Run(0.1f);
        Assert.Equal("Garage", Application.loadedLevelName);
    }

    [Fact]
    public void ResetWithoutPlayPointsOpensTheAdder()
    {
        CarParkGameRule rule = StartLevel();
        // With 0 play points, reset stays in the level and opens the adder; its ad reloads the
        // level with a new rule instance.
        PPSystem.Instance().nowPP = 0;
        rule.OnReset();
        Host.Frame();
        Assert.Equal("ingame", Application.loadedLevelName);
        Object.FindObjectOfType<PPAdderCanvas>().WatchAd();
        Host.Run(0.1f);
        Assert.Equal("ingame", Application.loadedLevelName);
        Assert.NotSame(rule, CarParkGameRule.single);
    }

    // The fail panel's skip button.
    static void SkipLevel()
    {
        // A frame after the fail panel opens, its skip button can be clicked.
        CarParkGameRule.single.uiCtrl.OpenFail();
        Host.Frame();
        Object.FindObjectOfType<bravonia.WatchADsToSkipLevel>().watchADToSkipLevel.OnClickWatchVideo();
        Host.Run(0.1f);
    }

    [Fact]
    public void SkipLevelLoadsTheNextOrCoverAfterTheLast()
    {
        StartLevel();
        // Skipping level 1 unlocks and loads level 2; skipping level 40 goes to the cover.
        SkipLevel();
        Assert.Equal("ingame", Application.loadedLevelName);
        Assert.Equal(2, global::Main.Sington().GetUserData().nowlevel);
        Assert.True(global::Main.Sington().GetNowLevelData(2).isunlcok);
        global::Main.Sington().GetUserData().nowlevel = 40;
        SkipLevel();
        Assert.Equal("Cover", Application.loadedLevelName);
    }

    [Fact]
    public void EscapeOpensExitGameOnceInMenusOnly()
    {
        Load("Garage");
        // Two presses leave a single ExitGame in the garage; in a level none opens.
        Host.Press(KeyCode.Escape);
        Host.Frame();
        Host.Press(KeyCode.Escape);
        Host.Frame();
        Assert.Single(System.Array.FindAll(Object.FindObjectsOfType<Transform>(), t => t.name == "ExitGame"));
        StartLevel();
        Host.Press(KeyCode.Escape);
        Host.Frame();
        Assert.Null(GameObject.Find("ExitGame"));
    }
}
