/*
 * Runs one driving and parking level. Awake fades in from black and sets up free mode, and Start
 * loads the level's mission data, the level prefab and the chosen vehicle, then points the follow
 * camera at it and refreshes the guide arrow every second. Update counts the clock down in normal
 * levels and up in free or editor levels; at zero it freezes time and offers an ad for more time.
 * A "MissionComplete" notification leads to ShowWinUI, which grants stars, bonus money and the
 * next level. A crash leads through CarDead to the free-mode result panel or the fail screen. The
 * static `single` and TimeManager.scale are shared by all of these paths.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using DG.Tweening;

//=========================================================================================================================================
public class CarParkGameRule : MonoBehaviour
{
    public SmoothFollow followCamera;
    public EasyTrafficSystem trafficSystem;
    public SceneChanger sceneChanger;
    public InGameMission ingameMission;
    public MissionArrow arrow;
    /// <summary>
    /// When true the arrow is red and FreashLookTarget asks GetNearestTarget for the other targets;
    /// it falls back to the main target once none is left.
    /// </summary>
    public bool arrowLookOther;
    public GameObject player;
    public RCCCarControllerV2 userCar;
    public string nowCameraName;
    public CarParkUICtrl uiCtrl;
    public int nowCameraIndex;
    public bool loadExcelData;
    /// <summary>
    /// Set once the clock reaches zero so Update raises the ad prompt only once; failAddTimeYes
    /// clears it.
    /// </summary>
    public bool isFail;
    /// <summary>
    /// While true, Update forces TimeManager.scale back to 0 every frame, overriding any other
    /// scale change until HidePause clears it.
    /// </summary>
    public bool isPause;
    public int missionCount;
    public GameObject finalPoint;
    /// <summary>
    /// In normal levels this is the seconds left; Start replaces it with the level's Time, or with
    /// 1 in free and editor levels, where it only grows.
    /// </summary>
    public float time = 100f;
    public float hp = 3f;

    /// <summary>
    /// When set, Start instantiates no level prefab and the clock counts up, so the timeout never
    /// fires.
    /// </summary>
    public bool EditorLevel;

    public string[] MusicList ;
    /// <summary>
    /// Index into MusicList of the current track; -1 means the playlist was stopped.
    /// </summary>
    public int nowMuiscIndex ;

    private int nowGoods;
    private float s1Time;
    private float s2Time;
    private float s3Time;

    public GameObject oilButton;
    public GameObject treeStars;
    public CanvasGroup startBlack;
    public TaskPlanel taskpanel;

    void Awake ()
    {
        // Set in Awake so other components can reach this rule before any Start runs.
        single = this;
        ZallalinSDK.Instance().ShowInterstitialAds(ZallalinSDK.InterstitialAdsType.InterstitialHeyzapAds);

        // Cached for Start and Update; ShowOutSideOver and CheckPointEnter query ModeInfo again
        // instead of reading this field.
        isFreeMode = ModeInfo.GetSington().IsInFreeMode();
        if (isFreeMode)
        {
            oilButton.SetActive(true);
            treeStars.SetActive(false);
        }

        startBlack.gameObject.SetActive(true);
        // Two-second fade from black; StartOver then hides the overlay so it no longer covers the
        // UI.
        startBlack.DOFade(0.0f, 2).OnComplete(() => { StartOver(); } );
    }

    public void StartOver()
    {
        startBlack.gameObject.SetActive(false);
    }

    void Start ()
    {
        // Mission data is loaded first so ingameMission is ready before the arrow refresh and the
        // mission notifications begin.
        ingameMission.InitData(Main.Sington().GetNowLevelData(Main.Sington().GetUserData().nowlevel));

        // This copy of nowlevel picks the ad type in ShowFail and ShowWinUI and the refill in
        // failAddTimeYes; the other lookups read nowlevel directly.
        level = Main.Sington().GetUserData().nowlevel;

        ChangeToLookMain();
        // The method named MissionComplete below takes this notification.
        NotificationCenter.DefaultCenter.AddObserver(this, "MissionComplete");
        // Music starts 0.1 s later through PlayMusic, which also resets nowCameraIndex to 0.
        Invoke("PlayMusic", 0.1f );

        if (isFreeMode)
        {
            Instantiate(Resources.Load("Level/Level_FreeMode"));
            // Because Update only adds to this value from 1, the clock can never reach zero in
            // free mode.
            time = 1;
        }
        else
        {
            if (!EditorLevel)
            {
                Instantiate(Resources.Load("Level/Level" + Main.Sington().GetUserData().nowlevel));
                // The limit comes from the level data. For example, Time 120 gives 120 seconds
                // before the timeout prompt.
                time = Main.Sington().GetNowLevelData(Main.Sington().GetUserData().nowlevel).Time;
            }
            else
            {
                time = 1;
            }

        }

        // The prefab path is "Bus/" plus nowcar. The spawned vehicle must carry
        // RCCCarControllerV2, CarMachineCtrl and PartyBus, which later methods fetch from it.
        GameObject vObject = (GameObject)Instantiate ( Resources.Load("Bus/" +	Main.Sington().GetUserData().nowcar ) );
        userCar = vObject.GetComponent<RCCCarControllerV2>() ;

        followCamera.target = vObject.transform ;
        // Each OverrideLanvozaCamera on the vehicle adjusts the shared follow camera for this
        // vehicle.
        OverrideLanvozaCamera[] cameraOverrides = vObject.GetComponents<OverrideLanvozaCamera>() ;
        for (int i = 0; i < cameraOverrides.Length; i++)
        {
            cameraOverrides[i].OverrideTargetData( followCamera );
        }

        // Counted after the level prefab is instantiated above, so that prefab's tagged mission
        // points are included.
        missionCount = GameObject.FindGameObjectsWithTag("MissionPoint").Length;
        // Button 3 carries the rear view name that ChangeBackCameraFar and ChangeBackCameraNear
        // swap; selecting it starts the level on that view.
        ChangeCameraByName(uiCtrl.cameraButtons[3].gameObject);
        // The arrow target is refreshed once a second, starting 0.1 s in.
        InvokeRepeating("FreashLookTarget", 0.1f, 1);

        // The analytics event is sent only when its instance exists.
        if (GoogleAnalyticsV4.instance != null)
        {
            GoogleAnalyticsV4.instance.LogEvent("PLay Level",Main.Sington().GetUserData().nowlevel.ToString() , "money", 0);
        }
    }

    public void showTaskPanel()
    {
        taskpanel.showTaskPanel() ;
        UITween.ShowTween("taskPanel");
    }
    public void closeTaskPanel()
    {
        UITween.HideTween("taskPanel");
    }

    /// <summary>
    /// Restores the car, and any connected body, to the traffic system's saved pose. It fades out,
    /// moves the car away, clears the traffic, places the car as kinematic, and lets CarSetPoint
    /// restore physics 0.1 s later.
    /// </summary>
    IEnumerator SetCarPosition()
    {
        Transform car = userCar.transform ;
        FadeEffect.DoFade(0.5f, gameObject, "SetCarPosition", 0.5f);
        yield return new WaitForSeconds(0.5f) ;

        // Moves the car 1000 units along its local up, and the connected body below, away from the
        // road before the traffic is cleared.
        userCar.transform.Translate(0, 1000, 0);
        if (car.GetComponent<PartyBus>().nowConnetBody != null)
        {
            GameObject body = car.GetComponent<PartyBus>().nowConnetBody;
            body.transform.Translate(0, 1000, 0);
        }

        yield return new WaitForSeconds(0.1f);

        trafficSystem.ClearCars();

        // Kinematic while being placed, so physics does not act on the teleported body until
        // CarSetPoint turns it off.
        car.GetComponent<Rigidbody>().isKinematic = true;
        car.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
        car.position = trafficSystem.oldCarPosition;
        // The saved angle is set first, so the car rises 3 along its upright local up.
        car.eulerAngles = trafficSystem.oldCarAngle;
        car.transform.Translate(0, 2, 0);
        car.transform.Translate(0, 1, 0);

        if (car.GetComponent<PartyBus>().nowConnetBody != null)
        {
            GameObject body = car.GetComponent<PartyBus>().nowConnetBody;
            // The connected body snaps to the car's "Connect" child, takes the car's rotation and
            // has its velocities zeroed, so it starts attached and at rest.
            body.transform.position = car.transform.FindChild("Connect").transform.position;
            body.transform.eulerAngles = new Vector3(car.eulerAngles.x, car.eulerAngles.y, car.eulerAngles.z);
            body.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
            body.GetComponent<Rigidbody>().velocity = Vector3.zero;
        }

        // The short delay lets the kinematic placement settle before physics is turned back on.
        Invoke("CarSetPoint", 0.1f);
        car.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
    }

   [ContextMenu("ResetCar")]
    public void ResetCarPosition()
    {
        StartCoroutine(SetCarPosition());
    }

    void CarSetPoint()
    {
        // With one CarParkGameRule in the scene, this reaches the same userCar.
        FindObjectOfType<CarParkGameRule>().userCar.GetComponent<Rigidbody>().isKinematic = false;
        FindObjectOfType<CarParkGameRule>().userCar.GetComponent<Rigidbody>().velocity = Vector3.zero;

        if( userCar.GetComponent<PartyBus>().nowConnetBody != null )
        {
            GameObject body = userCar.GetComponent<PartyBus>().nowConnetBody ;
            body.GetComponent<Rigidbody>().velocity =  Vector3.zero;
        }
    }

    /// <summary>
    /// Only weather value 3 is touched: the rain is hidden here and shown again by CloseTubeMode.
    /// </summary>
    public void OpenTubeMode ()
    {
        if( sceneChanger.nowWeaher == 3 )
        {
            sceneChanger.rain.SetActive(false ) ;
        }
    }
    public void CloseTubeMode ()
    {
        if( sceneChanger.nowWeaher == 3 )
        {
            sceneChanger.rain.SetActive(true ) ;
        }
    }

    /// <summary>
    /// Called every second by InvokeRepeating; once other targets run out, the arrow goes back to
    /// the main target in green.
    /// </summary>
    void FreashLookTarget ()
    {
        arrow.lookTarget = ingameMission.GetNearestTarget(userCar.transform, arrowLookOther);
        if (arrowLookOther && arrow.lookTarget == null)
        {
            ChangeToLookMain();
        }
    }

    public void ChangeToLookOther ()
    {
        arrow.ChangeColor(Color.red);
        arrowLookOther = true;
    }

    public void ChangeToLookMain ()
    {
        arrow.ChangeColor(Color.green);
        arrowLookOther = false;
    }

    public void CarDead()
    {
        // The camera change waits one second after the crash.
        Invoke("DeadAndSetCameraFix", 1);
    }

    void DeadAndSetCameraFix ()
    {
        // An empty object at the crash pose becomes the camera target, so the view stays at the
        // crash point instead of following the car.
        GameObject crashPoint = new GameObject();
        crashPoint.transform.position = userCar.transform.position;
        crashPoint.transform.eulerAngles = userCar.transform.eulerAngles;
        followCamera.target = crashPoint.transform;
        followCamera.ChangeCameraByName("CarBack", true);
        followCamera.nowFollowData.useShake = false;
        ShowOutSideOver();
    }

    /// <summary>
    /// Advances to the next track and returns its label. With three tracks at index 2, the index
    /// becomes 3, so the playlist stops, the index resets to -1 and an empty string is returned.
    /// The next call moves to index 0, restarts the "InGame" playlist and returns "Radio 1".
    /// </summary>
    public string PlayNextMuisc()
    {
        nowMuiscIndex++;
        if (nowMuiscIndex < MusicList.Length)
        {
            if (nowMuiscIndex == 0)
            {
                DarkTonic.MasterAudio.MasterAudio.StartPlaylist("InGame");
            }
            DarkTonic.MasterAudio.MasterAudio.TriggerPlaylistClip(MusicList[nowMuiscIndex]);
            return "Radio " + (nowMuiscIndex + 1);
        }
        else
        {
            DarkTonic.MasterAudio.MasterAudio.StopPlaylist();
            nowMuiscIndex = -1;
            return string.Empty;
        }
    }

    void PlayMusic ()
    {
        nowCameraIndex = 0;
        DarkTonic.MasterAudio.MasterAudio.StartPlaylist("InGame");
    }

    void Update ()
    {
        // The clock runs up in editor or free mode and down otherwise, and stops decreasing once
        // at or below zero.
        if (EditorLevel || isFreeMode)
        {
            time += Time.deltaTime;
        }
        else
        {
            if (time > 0)
            {
                time -= Time.deltaTime;
            }
        }

        // Fires once per timeout: isFail blocks repeats, time is frozen, and the prompt calls
        // failAddTimeYes or failAddTimeNo on this object by name.
        if (time <= 0 && !isFail)
        {
            isFail = true;
            TimeManager.scale = 0;
            InfoWindowsCtrl.AddInfo(gameObject, "Do you want to watch ad to continue the game?", "failAddTimeYes", false, "failAddTimeNo");
        }

        // Adds up the seconds spent in the first-person camera for the mission data.
        if (followCamera.nowFollowData.name == "FristCamera")
        {
            ingameMission.firstCameraKeepTime += Time.deltaTime;
        }

        // The A key skips to the next track.
        if (Input.GetKeyDown(KeyCode.A))
        {
            PlayNextMuisc();
        }

        // Keeps the game frozen every frame while paused.
        if (isPause)
        {
            TimeManager.scale = 0;
        }

    }

    public void failAddTimeNo()
    {
        hasFail();
    }


    public void failAddTimeYes()
    {
        // Adds the level's full time again; for example, 0 left plus a Time of 90 gives 90
        // seconds. Clearing isFail lets the prompt appear again at the next timeout.
        time += Main.Sington().GetNowLevelData(level).Time;
        ZallalinSDK.Instance().ShowInterstitialAds(ZallalinSDK.InterstitialAdsType.InterstitialHeyzapAds);
        isFail = false;
        TimeManager.scale = 1;
    }

    public void hasFail()
    {

        // isFail stays true so Update raises no further prompt; the fail screen follows one second
        // later.
        isFail = true;
        uiCtrl.ShowInfo("Time Out!");
        DOVirtual.DelayedCall(1, () => { ShowFail(); });
        DarkTonic.MasterAudio.MasterAudio.PlaySound("TimeOut");
    }

    void ShowFail ()
    {
        // Level 1 shows a different ad type than other levels, as ShowWinUI also does.
        if (level == 1)
        {
            ZallalinSDK.Instance().ShowInterstitialAds(ZallalinSDK.InterstitialAdsType.InterstitialHouseAd);
        }else{
            ZallalinSDK.Instance().ShowInterstitialAds(ZallalinSDK.InterstitialAdsType.InterstitialHeyzapAds);
        }
        // Setting isPause makes Update hold the scale at 0 from now on.
        TimeManager.scale = 0;
        isPause = true;
        uiCtrl.OpenFail();
        DarkTonic.MasterAudio.MasterAudio.StopAllPlaylists();
        DarkTonic.MasterAudio.MasterAudio.PlaySound("Fail");
    }

    void ShowOutSideOver ()
    {
        // Both branches halve time and show "Accident!". After 2 s, free mode opens the result
        // panel while normal levels open the fail screen.
        if (ModeInfo.GetSington().IsInFreeMode())
        {
            TimeManager.scale = 0.5f;
            uiCtrl.ShowInfo("Accident!");
            DOVirtual.DelayedCall(2, () => { OnResult(); });
            DarkTonic.MasterAudio.MasterAudio.PlaySound("TimeOut");
        }
        else
        {
            TimeManager.scale = 0.5f;
            uiCtrl.ShowInfo("Accident!");
            DOVirtual.DelayedCall(2, () => { ShowFail(); });
            DarkTonic.MasterAudio.MasterAudio.PlaySound("TimeOut");
        }
    }

    /// <summary>
    /// Finishing the main mission grants the first star; time is slowed and the win UI opens 2 s
    /// later.
    /// </summary>
    void MissionComplete (NotificationCenter.Notification note )
    {
        TimeManager.scale = 0.5f;
        DarkTonic.MasterAudio.MasterAudio.StopAllPlaylists();
        ingameMission.star1 = true;
        ingameMission.FreashStars();
        DarkTonic.MasterAudio.MasterAudio.PlaySound("LevelComplete");
        DOVirtual.DelayedCall(2, () => { ShowWinUI(); });
    }

    /// <summary>
    /// Resets every camera button, selects the pressed one and switches the camera by its
    /// buttonName. The first-person view also shows the cab arrow and tells CarMachineCtrl; every
    /// other view hides it.
    /// </summary>
    public void ChangeCameraByName(GameObject buttontarget)
    {
        for (int i = 0; i < uiCtrl.cameraButtons.Length; i++)
        {
            uiCtrl.cameraButtons[i].ChangeToNormal();
        }

        nowCameraName = buttontarget.GetComponent<TwoStateButton>().buttonName;
        buttontarget.GetComponent<TwoStateButton>().ChangeToSelect();
        followCamera.ChangeCameraByName(nowCameraName, true);

        if (nowCameraName == "FristCamera")
        {
            userCar.GetComponent<CarMachineCtrl>().SetFristCamera();
            UITween.ShowTween("ArrowInCab");
        }
        else
        {
            userCar.GetComponent<CarMachineCtrl>().SetNoFristCamera();
            UITween.HideTween("ArrowInCab");
        }
    }

    /// <summary>
    /// Renames button 3 to the far rear view and reapplies it only if the near rear view is active,
    /// so the switch shows at once. ChangeBackCameraNear does the reverse.
    /// </summary>
    public void ChangeBackCameraFar ()
    {
        uiCtrl.cameraButtons[3].buttonName = "CarBack2";
        if (followCamera.nowFollowData.name == "CarBack")
        {
            ChangeCameraByName(uiCtrl.cameraButtons[3].gameObject);
        }
    }
    public void ChangeBackCameraNear ()
    {
        uiCtrl.cameraButtons[3].buttonName = "CarBack";
        if (followCamera.nowFollowData.name == "CarBack2")
        {
            ChangeCameraByName(uiCtrl.cameraButtons[3].gameObject);
        }
    }

    public void ChangeBackCameraAngle45 ()
    {
        followCamera.GetComponent<CarBackCameraDeal>().useAngel = true;
    }

    public void ChangeBackCameraAngle0 ()
    {
        // Only this setter checks followCamera for null.
        if (followCamera != null)
        {
            followCamera.GetComponent<CarBackCameraDeal>().useAngel = false;
        }
    }

    public bool isFreeMode;
    public GameObject freeModeTip;

    public void FreshTip()
    {
        // The tip shows when free mode is unlocked and the stored entered value is 0, and hides
        // when it is locked. It is left as it is when unlocked and already entered.
        if (ModeInfo.GetSington().UnlockFreeMode())
        {
            if (PlayerPrefs.GetInt(ModeInfo.GetSington().HaveEnteredFreeMode) == 0)
            {
                freeModeTip.SetActive(true);
            }
        }
        else
        {
            freeModeTip.SetActive(false);
        }
    }

    void ShowWinUI ()
    {
        // The cup stays hidden until PlayGetCupAnim shows it.
        uiCtrl.cupRoot.gameObject.SetActive(false) ;

        if (level == 1)
        {
            ZallalinSDK.Instance().ShowInterstitialAds(ZallalinSDK.InterstitialAdsType.InterstitialHouseAd);
        }
        else
        {
            ZallalinSDK.Instance().ShowInterstitialAds(ZallalinSDK.InterstitialAdsType.InterstitialHeyzapAds);

        }

        TimeManager.scale = 0;
        isPause = true;
        uiCtrl.OpenWin();

        int bouns1 = 0;
        int bouns2 = 0;
        int bouns3 = 0;

        // The win panel parts start hidden so they can be tweened in one by one.
        UITween.SetTweenHide("winOver");
        UITween.SetTweenHide("winOverButton");
        UITween.SetTweenHide("Star1");
        UITween.SetTweenHide("Star2");
        UITween.SetTweenHide("Star3");

        int starCount = 0;

        // This local `time` hides the field and holds the delay before each reveal. It starts at 1
        // and adds 0.3 per star and 0.5 for the cup; with three stars, the cup plays at 1.9 s,
        // winOver at 2.4 s and the buttons after 3.4 s.
        float time = 1;
        if (ingameMission.star1)
        {
            time += 0.3f;

            UITween.ShowTween("Star1");
            // Each earned star pays its extra bonus every time. The one-off bonus is paid only
            // when its complete flag is first set.
            bouns1 += Main.Sington().GetNowLevelData(Main.Sington().GetUserData().nowlevel).mission1exBouns;
            if (!Main.Sington().GetNowLevelData(Main.Sington().GetUserData().nowlevel).mission1complete)
            {
                Main.Sington().GetNowLevelData(Main.Sington().GetUserData().nowlevel).mission1complete = true;
                bouns1 += Main.Sington().GetNowLevelData(Main.Sington().GetUserData().nowlevel).mission1bouns;
            }

            starCount++;
            // The sound name uses the running count, so stars play level_star1, level_star2 and
            // level_star3 in order.
            DarkTonic.MasterAudio.MasterAudio.PlaySound("level_star" + starCount, 1f, 1f, 1f);

        }

        if (ingameMission.star2)
        {
            UITween.ShowTween("Star2");
            time += 0.3f;
            bouns2 += Main.Sington().GetNowLevelData(Main.Sington().GetUserData().nowlevel).mission2exBouns;
            if (!Main.Sington().GetNowLevelData(Main.Sington().GetUserData().nowlevel).mission2complete)
            {
                Main.Sington().GetNowLevelData(Main.Sington().GetUserData().nowlevel).mission2complete = true;
                bouns2 += Main.Sington().GetNowLevelData(Main.Sington().GetUserData().nowlevel).mission2bouns;
            }


            starCount++;
            DarkTonic.MasterAudio.MasterAudio.PlaySound("level_star" + starCount, 1f, 1f, 1f);

        }
        if (ingameMission.star3)
        {
            UITween.ShowTween("Star3");
            time += 0.3f;
            bouns3 += Main.Sington().GetNowLevelData(Main.Sington().GetUserData().nowlevel).mission3exBouns;

            if (!Main.Sington().GetNowLevelData(Main.Sington().GetUserData().nowlevel).mission3complete)
            {
                Main.Sington().GetNowLevelData(Main.Sington().GetUserData().nowlevel).mission3complete = true;
                bouns3 += Main.Sington().GetNowLevelData(Main.Sington().GetUserData().nowlevel).mission3bouns;
            }

            starCount++;
            DarkTonic.MasterAudio.MasterAudio.PlaySound("level_star" + starCount, 1f, 1f, 1f);
        }

        // The cup animation plays only when all three stars are earned, after the star reveals.
        if (starCount >= 3)
        {
            float gettime = time;
            DOVirtual.DelayedCall(gettime, () =>
            {
                PlayGetCupAnim();
            });
            time += 0.5f;
        }

        int newStarsMoney = 0 ;
        int newStars = 0 ;
        // Only stars above the level's best record count. For example, best 1 and now 3 with money
        // 50 gives 2 × 50 = 100, and the best becomes 3.
        if (starCount > Main.Sington().GetNowLevelData(Main.Sington().GetUserData().nowlevel).nowStars)
        {
            newStars = starCount - Main.Sington().GetNowLevelData(Main.Sington().GetUserData().nowlevel).nowStars;
            newStarsMoney = (starCount - Main.Sington().GetNowLevelData(Main.Sington().GetUserData().nowlevel).nowStars) * Main.Sington().GetNowLevelData(level).money;
            Main.Sington().GetNowLevelData(Main.Sington().GetUserData().nowlevel).nowStars = starCount;
        }

        // Every win unlocks the next level, whatever the star count; the last level has none.
        if (Main.Sington().GetNowLevelData(Main.Sington().GetUserData().nowlevel + 1) != null)
        {
            Main.Sington().GetNowLevelData(Main.Sington().GetUserData().nowlevel + 1).isunlcok = true;
        }

        // The three bonuses are shown and then added to the player's money.
        uiCtrl.SetWinInfo(bouns1, bouns2, bouns3);

        Main.Sington().GetUserData().money += bouns1 + bouns2 + bouns3;

        DOVirtual.DelayedCall(time, () =>
        {
            UITween.ShowTween("winOver");
        });

        FreshTip();

        // The win buttons appear only when the rating handler calls back, one second after
        // winOver.
        DOVirtual.DelayedCall(time + 1, () =>
        {
            VascoGames.Rateme.RatemeLevelHandler.GetInstance().CompleteLevel(Main.Sington().GetUserData().nowlevel.ToString(), () => {
                UITween.ShowTween("winOverButton");
            });
        });


    }

    public void closeDpadInputHelper()
    {
        // Every d-pad helper in the scene is disabled for the pause; openDpadInputHelper turns
        // them all back on.
        CnControls.DpadInputHelper[] dpads = FindObjectsOfType<CnControls.DpadInputHelper>() ;
        for (int i = 0; i < dpads.Length; i++)
        {
            dpads[i].enabled = false;
        }
    }

    public void openDpadInputHelper()
    {
        CnControls.DpadInputHelper[] dpads = FindObjectsOfType<CnControls.DpadInputHelper>() ;
        for (int i = 0; i < dpads.Length; i++)
        {
            dpads[i].enabled = true;
        }
    }

    public void ShowPause()
    {
        // A pause is ignored while the car cannot be controlled.
        if (!userCar.canControl)
        {
            return;
        }
        TimeManager.scale = 0;
        isPause = true;
        closeDpadInputHelper();
        uiCtrl.OpenPause();
    }

    public void HidePause()
    {
        isPause = false;
        TimeManager.scale = 1;
        openDpadInputHelper();
        uiCtrl.ClosePause();
    }

    public static CarParkGameRule single;
    /// <summary>
    /// Opens the star for that mission, shows its success text, refreshes the stars and marks it in
    /// the task panel. FailInGameMission mirrors this with the star closed.
    /// </summary>
    public void CompleteInGameMission(int index)
    {
        print(index);
        ingameMission.OpenStar(index);
        uiCtrl.ShowMissionInfo(ingameMission.SucceedInfo(index), true);
        ingameMission.FreashStars();

        taskpanel.showMissionComplete(index);
    }

    public void FailInGameMission(int index)
    {
        ingameMission.CloseStar(index);
        uiCtrl.ShowMissionInfo(ingameMission.FailInfo(index), false);
        ingameMission.FreashStars();
        taskpanel.showMissionFail(index);
    }

    public int level = 1;

    public void OnMenu ()
    {
        TimeManager.scale = 1;
        Loading.LoadScene("Cover", "Loading");
    }

    public void OnLevelSelect ()
    {
        TimeManager.scale = 1;
        Loading.LoadScene("Garage", "Loading");
    }

    public void OnReset ()
    {
        // The scene reloads only when nowPP is above 0. Otherwise the add canvas opens, and
        // OnReset is subscribed so a successful add retries the reset.
        if (PPSystem.Instance().nowPP > 0)
        {
            TimeManager.scale = 1;
            Loading.LoadScene(Application.loadedLevelName, "Loading");
        }
        else
        {
            GameObject ppAdderCanvas = (GameObject)Instantiate(Resources.Load("PPAddCanvas"));
            ppAdderCanvas.GetComponent<PPAdderCanvas>().OnAddSucceed += OnReset;
        }
    }

    public void OnNextLevel ()
    {
        // After the last level the player returns to the cover; otherwise nowlevel advances and
        // the garage loads.
        if (Main.Sington().GetNowLevelData(Main.Sington().GetUserData().nowlevel + 1) == null)
        {
            Loading.LoadScene("Cover", "Loading");
            return;
        }
        Main.Sington().GetUserData().nowlevel++;
        Loading.LoadScene("Garage", "Loading");
    }

    /// <summary>
    /// Cash per checkpoint in the free-mode result. For example, 4 checkpoints × 200 shows 800.
    /// </summary>
    int freeModeReardRate = 200;
    public int freeModeCheckPointNumber;
    public int freeModeCashReward_Total;
    public GetRewardAnim cashAnim;
    public Text getRewardText;
    bool showOnce = true ;
    public void OnResult()
    {
        ShowResultPanel();
    }

    public void ShowResultPanel()
    {
        // The result panel and its ad can appear only once per scene.
        if (showOnce == false)
        {
            return;
        }
        showOnce = false;

        ZallalinSDK.Instance().ShowInterstitialAds(ZallalinSDK.InterstitialAdsType.InterstitialHeyzapAds);
        uiCtrl.ShowResult(" x" + freeModeCheckPointNumber + "  x" + freeModeReardRate, (freeModeCheckPointNumber * freeModeReardRate).ToString(),
            (freeModeCheckPointNumber * freeModeReardRate).ToString());
    }

    public void CheckPointEnter()
    {
        if (ModeInfo.GetSington().IsInFreeMode())
        {
            // In free mode, once the animation ends, the checkpoint is also counted and the
            // running total grows by freeModeReardRate.
            getRewardText.text = "+" + checkPointReward;
            cashAnim.PlayAnim();
            DOVirtual.DelayedCall(cashAnim.animTime, () =>
            {
                Main.Sington().GetUserData().money += checkPointReward;
                DarkTonic.MasterAudio.MasterAudio.PlaySound("Buy");
                freeModeCheckPointNumber++;
                freeModeCashReward_Total += freeModeReardRate;
                uiCtrl.FreshMoney(freeModeCashReward_Total);
            });
        }
        else
        {
            // Outside free mode, only the money and the sound are given after the animation.
            getRewardText.text = "+" + checkPointReward;
            cashAnim.PlayAnim();
            DOVirtual.DelayedCall(cashAnim.animTime, () =>
            {
                Main.Sington().GetUserData().money += checkPointReward;
                DarkTonic.MasterAudio.MasterAudio.PlaySound("Buy");
            });
        }
    }

    /// <summary>
    /// Money added per checkpoint in both modes.
    /// </summary>
    int checkPointReward = 200;

    public void PlayGetCupAnim()
    {
        uiCtrl.cupRoot.gameObject.SetActive(true) ;
        // The cup starts at 100 times its size and shrinks to normal in 0.2 s. SetUpdate(true)
        // runs the tween on unscaled time, apart from Unity's time scale.
        uiCtrl.cupRoot.transform.localScale = Vector3.one * 100 ;
        uiCtrl.cupRoot.transform.DOScale(Vector3.one, 0.2f).OnComplete(() =>
        {
            DarkTonic.MasterAudio.MasterAudio.PlaySound("VS");
            uiCtrl.cupRoot.gameObject.SetActive(true) ;
            uiCtrl.starRoot.gameObject.SetActive(false) ;
            UIParticlesManage.single.PlayParticle(uiCtrl.cupRoot.transform.position, UIParticlesManage.single.congratulationParticle, transform);
        }).SetUpdate(true);
    }
    [ContextMenu("CheckLowOil")]
    public void CheckLowOil ()
    {

        // Plays the low-oil sound and vibrates; StopSound stops that sound and also vibrates.
        DarkTonic.MasterAudio.MasterAudio.PlaySound("LowOil");
        Handheld.Vibrate();
    }
    [ContextMenu("StopSound")]
    public void StopSound ()
    { 
        DarkTonic.MasterAudio.MasterAudio.StopAllOfSound("LowOil");
        Handheld.Vibrate();
    }
}
