/*
 * Exercises the car's look and handling, weather presets, seasons, small UI pieces, mission
 * triggers, road points, goods triggers, AI wheels and map tiles through the test host. Each test
 * builds objects with the static Scenes helpers, sends notifications by name through
 * NotificationCenter, advances time with Host.Frame or Host.Run, and then asserts on textures,
 * colors, active flags and names. The first two tests change saved game data on Main before
 * calling StartLevel, so the level reads the changed values when it loads.
 */
using System.Collections.Generic;
using DarkTonic.MasterAudio;
using GameDataEditor;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Scenes;

public class LookWeatherUiTests : GameTest
{
    /// <summary>
    /// Sends with a null sender; the tests assert right after posting, so they expect observers to
    /// have run before PostNotification returns.
    /// </summary>
    static void Post(string name) => NotificationCenter.DefaultCenter.PostNotification(null, name);

    /// <summary>
    /// Yields null when the material has no main texture, because of the ?. on GetTexture.
    /// </summary>
    static string Tex(Material m) => m.GetTexture("_MainTex")?.name;

    static Vector3 V(float x, float z) => new Vector3(x, 0, z);

    /// <summary>
    /// Gives a trigger component a box of edge size (4 by default) at the point, with no parent, so
    /// a car or item moved into that box is inside the zone.
    /// </summary>
    static T Zone<T>(string name, Vector3 at, float size = 4) where T : Component
    {
        return Box(name, null, at, Vector3.one * size).gameObject.AddComponent<T>();
    }

    [Fact]
    public void TheCarTakesItsLookAndHandlingFromItsData()
    {
        // The car data is changed before StartLevel so the spawned car reads level 2; the asserted
        // steer angle and top speed are what the data holds for that level.
        GDECarData car;
        global::Main.Sington().GetGameDate().TryGetCustom("car1", out car);
        car.nowLevel = 2;
        RCCCarControllerV2 rcc = StartLevel().userCar;
        PartyBus bus = rcc.GetComponent<PartyBus>();
        Assert.Equal(34, rcc.steerAngle);
        Assert.Equal(110, rcc.maxspeed);
        Assert.Equal("car1Paint1", Tex(bus.body));
        Assert.Equal("car1Wheel1", Tex(bus.wheel));

        // Crossing the temp slots lets the test tell sources apart: if each Temp notification
        // reads its temp field, the wheel gets the paint texture and the body gets the wheel
        // texture.
        car.tempwheel = car.nowpaint;
        car.temppaint = car.nowwheel;
        Post("FreashPartyBusSurface_Temp_Wheel");
        Post("FreashPartyBusSurface_Temp_Color");
        Assert.Equal("car1Paint1", Tex(bus.wheel));
        Assert.Equal("car1Wheel1", Tex(bus.body));
        // With mixing on, a plain refresh restores the saved paint on the body and also fills
        // body1 with the paint's name plus "_0i".
        bus.isMixBodyMaterial = true;
        Post("FreashPartyBusSurface");
        Assert.Equal("car1Paint1", Tex(bus.body));
        Assert.Equal("car1Paint1_0i", Tex(bus.body1));

        // In Color mode the temp body color comes from temppaint, which holds the wheel value
        // after the swap, so it reads grey; the saved refresh gives red, and the wheel's temp slot
        // holds the paint value, so it turns red too.
        bus.bodyTexType = PartyBus.CarItemTexType.Color;
        Post("FreashPartyBusSurface_Temp_Color");
        Assert.Equal(new Color(0.2f, 0.2f, 0.2f), bus.body.color);
        Post("FreashPartyBusSurface");
        Assert.Equal(new Color(0.8f, 0.1f, 0.1f), bus.body.color);
        bus.wheelTexType = PartyBus.CarItemTexType.Color;
        Post("FreashPartyBusSurface_Temp_Wheel");
        Assert.Equal(new Color(0.8f, 0.1f, 0.1f), bus.wheel.color);

        // The wheel colliders are cleared at once and rebuilt later: none right after the call,
        // four after 0.12 s.
        bus.freshCollider();
        Assert.Empty(bus.GetComponentsInChildren<WheelCollider>());
        Host.Run(0.12f);
        Assert.Equal(4, bus.GetComponentsInChildren<WheelCollider>().Length);
    }

    [Fact]
    public void TheLevelsWeatherIsAppliedAndPresetsCopied()
    {
        // Set before StartLevel so the scene changer applies weather 3 on load, which the test
        // expects to turn rain on and dim the light to 0.4.
        global::Main.Sington().GetNowLevelData(1).weatherSave = 3;
        SceneChanger w = StartLevel().sceneChanger;
        Assert.True(w.rain.activeSelf);
        Assert.Equal(0.4f, w.light.intensity, 3);
        // The follower is added here, so one frame is enough for the rain to move to the light's
        // new position.
        weatherFollow rain = w.rain.AddComponent<weatherFollow>();
        rain.target = w.light.transform;
        w.light.transform.position = V(5, 5);
        Host.Frame();
        Assert.Equal(V(5, 5), w.rain.transform.position);
        AudioSource sound = w.rain.GetComponentsInChildren<AudioSource>()[0];
        Assert.Equal(1, sound.volume);
        // The rain sound tracks the persistent mixer volume every frame, so its volume drops from
        // 1 to 0 after one frame.
        PersistentAudioSettings.MixerVolume = 0;
        Host.Frame();
        Assert.Equal(0, sound.volume);
        w.SetWeather2();
        Assert.False(w.rain.activeSelf);
        Assert.Equal(0.8f, w.light.intensity, 3);
        w.light.color = Color.red;
        // GetWeather1 copies the live light color back into preset 0, the reverse of the Set
        // methods.
        w.GetWeather1();
        Assert.Equal(Color.red, w.weatherList[0].lightColor);
        w.SetBigSnow();
        Assert.Equal(0.83f, w.sky.GetFloat("_Exposure"));
        w.SetNormal();
        Assert.Equal(1.73f, w.sky.GetFloat("_Exposure"));
    }

    [Fact]
    public void TheSeasonFollowsTheSceneOrIsRandomInFreeMode()
    {
        // Both weather entries swap the texture of one shared material; only entry 1 also carries
        // terrain data, so the checks can tell which entry was applied.
        Material ground = new Material();
        SceneChange s = Add<SceneChange>("Seasons");
        s.targetTerrain = Add<Terrain>("Terrain");
        s.snow = Obj("Snow");
        SceneChange.ChangeTextureItem[] T(string t) => new[] { new SceneChange.ChangeTextureItem { targetMaterial = ground, texture = new Texture { name = t } } };
        s.weathers = new[] { new SceneChange.weatherItem { changeTextureItem = T("t0") }, new SceneChange.weatherItem { changeTextureItem = T("t1"), terraindata = new TerrainData() } };
        // The test expects "scene1" to choose entry 1 with snow on, and "scene0" after FreshView
        // to choose entry 0 with snow off.
        global::Main.Sington().GetUserData().nowScene = "scene1";
        Host.Run(0.1f);
        Assert.True(s.snow.activeSelf);
        Assert.Equal("t1", Tex(ground));
        Assert.Same(s.weathers[1].terraindata, s.targetTerrain.terrainData);
        global::Main.Sington().GetUserData().nowScene = "scene0";
        Post("FreshView");
        Assert.False(s.snow.activeSelf);
        Assert.Equal("t0", Tex(ground));
        // In free mode the season is random, so the test collects snow states over 40 refreshes
        // and expects to see both on and off.
        EnterFreeMode();
        var seen = new HashSet<bool>();
        for (int i = 0; i < 40; i++)
        {
            Post("FreshView");
            seen.Add(s.snow.activeSelf);
        }
        Assert.Equal(2, seen.Count);
    }

    [Fact]
    public void UiPiecesShowMapTextsPageDotsAndTasks()
    {
        MapViewInfo map = Add<MapViewInfo>("Map");
        map.name = Label("Name", null);
        map.view = Ui("View", null).AddComponent<Image>();
        map.lockImage = Ui("Lock", null).AddComponent<Image>();
        // A locked map shows the lock icon and a grey view; an unlocked one shows a white view.
        map.Show(null, "Harbour", true);
        Assert.Equal("Harbour", map.name.text);
        Assert.True(map.lockImage.enabled);
        Assert.Equal(Color.grey, map.view.color);
        map.Show(null, "Harbour", false);
        Assert.Equal(Color.white, map.view.color);

        Text tip = Label("Tip", null);
        ChangeText change = tip.gameObject.AddComponent<ChangeText>();
        change.strs = new[] { "a", "b", "c" };
        PageSelect pages = Add<PageSelect>("Pages");
        pages.maxPage = 3;
        pages.nowPage = 1;
        PagePoint1 dots = Add<PagePoint1>("Dots");
        dots.selector = pages;
        dots.choosePoint = new Sprite();
        LoadMissionToText tasks = Add<LoadMissionToText>("Tasks");
        tasks.list = new[] { Label("T1", null), Label("T2", null), Label("T3", null) };
        Host.Frame();
        // The starting index may be any of the three, so it is read after the first frame; later
        // the text should move one step and wrap, as in 2 going to 0.
        int first = change.nowIndex;
        Assert.Equal(change.strs[first], tip.text);
        // The second task label gets its text from the current level's mission data.
        Assert.Equal("Do not hit other cars", tasks.list[1].text);
        Host.Run(0.2f);
        // The dots are built only after a short delay; with maxPage 3 and nowPage 1 there are
        // three dots, and dot 1 has the chosen sprite.
        Assert.Equal(3, dots.points.Count);
        Assert.Same(dots.choosePoint, dots.points[1].sprite);
        Assert.Equal(new Vector2(20, 0), dots.points[2].rectTransform.anchoredPosition);
        // Changing nowPage moves the chosen sprite to the matching dot within the 1.9 s run, while
        // the tip text also steps once.
        pages.nowPage = 2;
        Host.Run(1.9f);
        Assert.Same(dots.choosePoint, dots.points[2].sprite);
        Assert.Equal(change.strs[(first + 1) % 3], tip.text);
    }

    [Fact]
    public void AMissionTriggerStartsItsItemAfter3sWhichThenWaitsToReset()
    {
        // The car is placed at the origin, inside the zone; the trigger ignores it for the first 3
        // s, and leaving and re-entering after that starts the item.
        Transform car = StartLevel().userCar.transform;
        MissionItem item = Add<MissionItem>("Item");
        item.nodeName = "Item";
        Zone<MissionTrigger>("Zone", Vector3.zero).targetMissionItem = item;
        Host.Run(2.9f);
        car.position = V(0, 9);
        Host.Run(0.2f);
        Assert.False(item.isActive);
        car.position = Vector3.zero;
        Host.Frame();
        Assert.Equal("Item--Running", item.name);

        // Completing adds the "--Wait" suffix; a start during the wait is ignored, and after about
        // 10 s the name goes back to the bare nodeName.
        item.MissionComplete();
        Assert.Equal("Item--Wait", item.name);
        item.MissionStart();
        Assert.False(item.isActive);
        Host.Run(10.1f);
        Assert.Equal("Item", item.name);
    }

    /// <summary>
    /// Counts the GoodChange and OutSide notifications that the observer registration sends to
    /// these methods.
    /// </summary>
    class Ear : MonoBehaviour
    {
        public int goods, outside;
        void GoodChange() { goods++; }
        void OutSide() { outside++; }
    }

    [Fact]
    public void TriggersMergeRoadPointsCountGoodsAndTellOutSide()
    {
        Ear ear = Add<Ear>("Ear");
        NotificationCenter.DefaultCenter.AddObserver(ear, "GoodChange");
        NotificationCenter.DefaultCenter.AddObserver(ear, "OutSide");
        RoadPoint end = Add<RoadPoint>("End");
        // A and B are overlapping road points and only B has a next, so after one frame A is
        // expected to take B's next.
        RoadPoint a = Zone<RoadPoint>("A", Vector3.zero, 1);
        Zone<RoadPoint>("B", Vector3.zero, 1).next = end;
        GoodTriger goods = Zone<GoodTriger>("Goods", V(0, 20));
        Transform good = Box("good", goods.transform, Vector3.zero, Vector3.one, false).transform;
        goods.goods = new[] { good };
        Zone<OutSideTriger>("Out", V(0, -20));
        Transform car = Box("Car", null, V(0, -20), Vector3.one, false).transform;
        Host.Frame();
        Assert.Same(end, a.next);
        Assert.Equal(1, goods.totleGoods);
        // Moving the good out drops the count from 1 to 0; the test expects two GoodChange posts
        // in total, one per count change.
        good.position = V(0, 30);
        car.position = Vector3.zero;
        Host.Frame();
        Assert.Equal(0, goods.totleGoods);
        Assert.Equal(2, ear.goods);
        Assert.Equal(0, ear.outside);
        // The earlier moves of the untagged car sent no OutSide; once it is tagged Player and back
        // in the Out zone, exactly one is sent.
        car.tag = "Player";
        car.position = V(0, -20);
        Host.Frame();
        Assert.Equal(1, ear.outside);
    }

    [Fact]
    public void AnAIWheelTurnsBySpeedPast90Degrees()
    {
        AIWheel wheel = Add<AIWheel>("Wheel");
        wheel.iswalk = true;
        wheel.speed = 60;
        Host.Run(0.1f);
        // Past 90 degrees the Euler x reading folds back, so the second check uses the forward
        // vector; (0, 0, -1) is a half turn about x.
        Assert.Equal(60, wheel.transform.localEulerAngles.x, 2);
        Host.Run(0.04f);
        Assert.Equal(new Vector3(0, 0, -1), wheel.transform.forward);
    }

    [Fact]
    public void AMapTileTakesAnExitOrKeepsItsWayWithoutOne()
    {
        Map tile = Add<Map>("Tile");
        tile.is90 = true;
        // With entry (0, 1) and is90 set, the tile turns to 90 or 270 degrees, whichever matches
        // the sign of the chosen exit's x.
        tile.ChooseRotateRandom(new Vector2(0, 1));
        Assert.Equal(tile.outMapVec.x > 0 ? 90 : 270, tile.transform.eulerAngles.y, 2);
        Quaternion way = tile.transform.rotation;
        Vector2 exit = tile.outMapVec;
        // No exit matches the entry (2, 2), so the rotation and outMapVec must stay as they were.
        tile.ChooseRotateRandom(new Vector2(2, 2));
        Assert.Equal(way, tile.transform.rotation);
        Assert.Equal(exit, tile.outMapVec);
    }
}
