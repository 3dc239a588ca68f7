// The host's part: the scenes and prefabs that the Unity editor would hold, built in code and wired
// as the scene files would wire them. Used by Program and by the tests.
using System;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    // Registers every scene and asset the game loads.
    public static void Register()
    {
        // Scenes are registered by name together with the method that builds each one.
        Host.Scene("Cover", Cover);
        Host.Scene("Loading", () => new GameObject("Loading").AddComponent<Loading>());
        Host.Scene("Garage", Garage);
        Host.Scene("ingame", Ingame);
        // ParkInfo is registered ahead of the levels; Bay reads it back with Resources.Load, which
        // finds it only once it is registered under "LoadBar/ParkInfo".
        Host.Asset("LoadBar/ParkInfo", ParkInfo());
        // n runs from 1 to 40 inclusive, giving forty prefabs, "Level/Level1" through
        // "Level/Level40", none with extra steps.
        for (int n = 1; n <= 40; n++)
        {
            Host.Asset("Level/Level" + n, Level(n, null));
        }
        Host.Asset("Bus/car1", Car());
        // Each texture is registered under "CarTex/" plus its name, and its name field is set to
        // the same string.
        foreach (string tex in new[] { "car1Paint1", "car1Paint1_0i", "car1Wheel1" })
        {
            Host.Asset("CarTex/" + tex, new Texture { name = tex });
        }
        // The remaining registrations are in the partial files for the shop, the in-level dialogs,
        // the road tiles and free mode.
        RegisterShop();
        RegisterInLevel();
        RegisterLook();
        RegisterFreeMode();
    }

    /// <summary>
    /// With a parent, SetParent's false keeps the new object's fresh local position, rotation and
    /// scale instead of adjusting them to keep its world placement. Without a parent, the object
    /// stays at the root.
    /// </summary>
    public static GameObject Obj(string name, Transform parent = null)
    {
        GameObject g = new GameObject(name);
        if (parent != null)
        {
            g.transform.SetParent(parent, false);
        }
        return g;
    }

    /// <summary>
    /// Each call makes a new named object, so components added through separate calls never share
    /// an object.
    /// </summary>
    public static T Add<T>(string name, Transform parent = null) where T : Component
    {
        return Obj(name, parent).AddComponent<T>();
    }

    /// <summary>
    /// Every UI object gets a RectTransform here, and Label, Panel and Button all build on this.
    /// </summary>
    public static GameObject Ui(string name, Transform parent)
    {
        GameObject g = Obj(name, parent);
        g.AddComponent<RectTransform>();
        return g;
    }

    public static Text Label(string name, Transform parent)
    {
        return Ui(name, parent).AddComponent<Text>();
    }

    // A UI object shown and hidden by UITween under tweenName, hidden at the start.
    public static GameObject Panel(string name, string tweenName, Transform parent)
    {
        GameObject g = Ui(name, parent);
        UITween tween = g.AddComponent<UITween>();
        tween.tweenName = tweenName;
        // startHidden makes the panel begin hidden until UITween shows it under its tween name.
        tween.startHidden = true;
        return g;
    }

    /// <summary>
    /// buttonName is the object's own name, and the two looks are child objects named Normal and
    /// Select.
    /// </summary>
    public static TwoStateButton Button(string name, Transform parent)
    {
        TwoStateButton b = Ui(name, parent).AddComponent<TwoStateButton>();
        b.buttonName = name;
        b.normalLook = Ui("Normal", b.transform);
        b.selectLook = Ui("Select", b.transform);
        return b;
    }

    /// <summary>
    /// Always three labels, Task1 to Task3, used by both the garage's task panel and the level's.
    /// </summary>
    static Text[] Tasks(Transform parent)
    {
        return new[] { Label("Task1", parent), Label("Task2", parent), Label("Task3", parent) };
    }

    static void Particles(Transform parent)
    {
        // The particle prefab is fetched by the name "Congratulation" through Host.Prefab without
        // a builder.
        UIParticlesManage particles = Add<UIParticlesManage>("UIParticles", parent);
        particles.congratulationParticle = Host.Prefab("Congratulation");
    }

    static void Garage()
    {
        Transform canvas = Ui("Canvas", null).transform;
        LevelSelect select = Add<LevelSelect>("LevelSelect", canvas);
        // The page panel's RectTransform also becomes the list maker's content, so the page and
        // the icon list share one parent.
        select.pagePanel = Ui("PagePanel", canvas).GetComponent<RectTransform>();
        select.pageSelect = Add<SelectType1>("PageSelect", canvas);
        select.maker = Add<LevelListMaker>("LevelList", canvas);
        select.maker.content = select.pagePanel;
        // Each level icon comes from the prefab that Icon builds.
        select.maker.iconPrefab = Host.Prefab("LevelIcon", Icon);
        select.taskPlane = Panel("TaskPanel", "TaskPanel", canvas).AddComponent<TaskPlanel>();
        select.taskPlane.taskTexts = Tasks(select.taskPlane.transform);
        // The garage's fuel button is built by OilShow, the same builder the level scene uses for
        // its own oil button.
        OilShow(Ui("OilButton", canvas));
        // Its toggles call OnSound and OnMusic.
        SoundSetting sound = Ui("SoundSetting", canvas).AddComponent<SoundSetting>();
        sound.sound = Ui("Sound", sound.transform).AddComponent<Toggle>();
        sound.music = Ui("Music", sound.transform).AddComponent<Toggle>();
        // A press is its OnPointerUp.
        Ui("RemoveAd", canvas).AddComponent<Image>().gameObject.AddComponent<RemoveAdButton>();
        Particles(canvas);
    }

    // The fuel display on a button; a press calls its OnBuyOil.
    static void OilShow(GameObject button)
    {
        OiShowlPanel oil = button.AddComponent<OiShowlPanel>();
        oil.pesentText = Label("Pesent", button.transform);
        oil.pesentImage = Ui("Fill", button.transform).AddComponent<Image>();
        oil.remainText = Label("Remain", button.transform);
    }

    static void Icon(GameObject root)
    {
        root.AddComponent<RectTransform>();
        LevelIcon icon = root.AddComponent<LevelIcon>();
        Transform t = root.transform;
        icon.levelText = Label("Level", t);
        icon.lockimage = Ui("Lock", t).AddComponent<Image>();
        icon.starRoot = Ui("Stars", t);
        // Three star images, Star1 to Star3, go under Stars; the Stars root also carries its own
        // Image, stored as starImage.
        icon.stars = new Image[3];
        for (int i = 0; i < 3; i++)
        {
            icon.stars[i] = Ui("Star" + (i + 1), icon.starRoot.transform).AddComponent<Image>();
        }
        icon.starImage = icon.starRoot.AddComponent<Image>();
        icon.cup = Ui("Cup", t);
        icon.bgImage = Ui("Bg", t).AddComponent<Image>();
        icon.bgquan = Ui("BgRing", t).AddComponent<Image>();
        // choosedImage is the same object as the BgRing image, not a separate one.
        icon.choosedImage = icon.bgquan.gameObject;
        // Both background sprites are bare sprites that carry only a name.
        icon.choosedbgSprite = new Sprite { name = "choosed" };
        icon.nomalbgSprite = new Sprite { name = "normal" };
    }

    static void Ingame()
    {
        // The game rule and its UI controller reference each other: rule.uiCtrl is set to ui
        // below, and ui.gameRule back to rule.
        CarParkGameRule rule = Add<CarParkGameRule>("GameRule");
        rule.followCamera = Add<SmoothFollow>("Main Camera");
        rule.followCamera.gameObject.AddComponent<CarBackCameraDeal>();
        rule.trafficSystem = Add<EasyTrafficSystem>("Traffic");
        rule.ingameMission = Add<InGameMission>("InGameMission");
        rule.MusicList = new[] { "Radio1", "Radio2", "Radio3" };
        rule.sceneChanger = Weather();
        rule.arrow = Add<MissionArrow>("Arrow");
        // The arrow's target is the main camera's transform, not the car's.
        rule.arrow.target = rule.followCamera.transform;
        rule.arrow.arrowMat = new Material();

        Transform canvas = Ui("Canvas", null).transform;
        CarParkUICtrl ui = Add<CarParkUICtrl>("UICtrl", canvas);
        rule.uiCtrl = ui;
        ui.gameRule = rule;
        ui.gameTimeText = Label("Time", canvas);
        ui.nowMoneyText = Label("Money", canvas);
        ui.infoText = Label("Info", Panel("ShowInfo", "ShowInfo", canvas).transform);
        ui.blackmask = Ui("BlackMask", canvas);
        // ctrls is given an empty array rather than left unset.
        ui.ctrls = new GameObject[0];
        // There are four camera buttons in this order, each named after its object.
        ui.cameraButtons = new[] { Button("FristCamera", canvas), Button("AICamera", canvas), Button("CarBack2", canvas), Button("CarBack", canvas) };
        Ui("Dpad", canvas).AddComponent<CnControls.DpadInputHelper>();
        ui.missionInfoUI = Ui("MissionInfo", canvas).AddComponent<MissionInfoUI>();
        ui.missionInfoUI.showPosition = new Vector2(0, -50);
        ui.missionInfoUI.hidePosition = new Vector2(0, 100);
        ui.missionInfoUI.infoText = Label("Text", ui.missionInfoUI.transform);
        ui.missionInfoUI.SuccessImage = Ui("Success", ui.missionInfoUI.transform).AddComponent<Image>();
        ui.missionInfoUI.FailImage = Ui("Fail", ui.missionInfoUI.transform).AddComponent<Image>();
        ui.pause = Panel("Pause", "Pause", canvas);
        ui.fail = Panel("Fail", "Fail", canvas);
        ui.failInfoText = Label("FailInfo", ui.fail.transform);
        // The skip button: a press calls its OnClickWatchVideo.
        bravonia.WatchADsToSkipLevel skip = Ui("SkipLevel", ui.fail.transform).AddComponent<bravonia.WatchADsToSkipLevel>();
        skip.watchADToSkipLevel = skip.gameObject.AddComponent<RewardWatchAdButton>();

        // The win content hangs under WinRoot, a panel hidden at the start and shown under the
        // tween name "win"; ui.win itself is also deactivated just below.
        Transform winRoot = Panel("WinRoot", "win", canvas).transform;
        ui.win = Ui("Win", winRoot);
        Transform win = ui.win.transform;
        ui.win.SetActive(false);
        ui.Bonue1 = Label("Bonus1", win);
        ui.Bonus2 = Label("Bonus2", win);
        ui.Bonus3 = Label("Bonus3", win);
        ui.totalBonus = Label("Total", win);
        ui.yes1 = Button("Yes1", win);
        ui.yes2 = Button("Yes2", win);
        ui.yes3 = Button("Yes3", win);
        ui.starRoot = Ui("StarRoot", win);
        // i runs from 1 to 3, giving Star1 to Star3 under StarRoot, each tweened under its own
        // name.
        for (int i = 1; i <= 3; i++)
        {
            Panel("Star" + i, "Star" + i, ui.starRoot.transform);
        }
        ui.cupRoot = Ui("CupRoot", win);
        Panel("WinOver", "winOver", win);
        Panel("WinOverButton", "winOverButton", win);
        // result shares the WinRoot parent with ui.win, also starts inactive, and holds the three
        // free-mode labels.
        ui.result = Ui("Result", winRoot);
        ui.result.SetActive(false);
        ui.FreeModeInfo = Label("FreeModeInfo", ui.result.transform);
        ui.FreeModeReward = Label("FreeModeReward", ui.result.transform);
        ui.FreeModeTotal = Label("FreeModeTotal", ui.result.transform);

        for (int i = 1; i <= 3; i++)
        {
            // BestStar1 to BestStar3 sit directly on the canvas, each with a tween name equal to
            // its object name.
            Panel("BestStar" + i, "BestStar" + i, canvas);
        }
        // Each of these three panels uses its object name as its tween name.
        foreach (string tween in new[] { "ArrowInCab", "Door", "parkInfo" })
        {
            Panel(tween, tween, canvas);
        }
        rule.taskpanel = Panel("TaskPanel", "taskPanel", canvas).AddComponent<TaskPlanel>();
        rule.taskpanel.taskTexts = Tasks(rule.taskpanel.transform);
        rule.oilButton = Ui("OilButton", canvas);
        OilShow(rule.oilButton);
        // The level's oil button starts inactive, like the free-mode tip and the cash animation
        // below.
        rule.oilButton.SetActive(false);
        rule.treeStars = Ui("TreeStars", canvas);
        rule.startBlack = Ui("StartBlack", canvas).AddComponent<CanvasGroup>();
        rule.freeModeTip = Ui("FreeModeTip", canvas);
        rule.freeModeTip.SetActive(false);
        rule.cashAnim = Ui("CashAnim", canvas).AddComponent<GetRewardAnim>();
        rule.cashAnim.gameObject.SetActive(false);
        // The reward label is a child of the cash animation, so it is hidden along with it.
        rule.getRewardText = Label("Reward", rule.cashAnim.transform);
        Particles(canvas);
    }

    static SceneChanger Weather()
    {
        SceneChanger weather = Add<SceneChanger>("Weather");
        weather.sky = new Material { name = "Sky" };
        // The sky material is also set as the render skybox.
        RenderSettings.skybox = weather.sky;
        weather.water = new Material { name = "Water" };
        weather.rain = Obj("Rain", weather.transform);
        weather.light = Add<Light>("Sun");
        // There are four weather entries. lightValue is 1 - i * 0.2, so index 0 gives 1, then 0.8,
        // 0.6 and 0.4, and only index 3 has rain.
        weather.weatherList = new WeatherData[4];
        for (int i = 0; i < 4; i++)
        {
            weather.weatherList[i] = new WeatherData { skyBoxColor = Color.white, skyColor = Color.white, waterColor = Color.blue, lightColor = Color.white, lightValue = 1 - i * 0.2f, rain = i == 3 };
        }
        return weather;
    }

    // A box collider; a trigger unless solid.
    public static BoxCollider Box(string name, Transform parent, Vector3 position, Vector3 size, bool trigger = true)
    {
        // The position is local to the parent, so a box given Vector3.zero sits at its parent's
        // origin.
        BoxCollider box = Add<BoxCollider>(name, parent);
        box.transform.localPosition = position;
        box.size = size;
        box.isTrigger = trigger;
        return box;
    }

    // A parking bay: the center trigger and four side triggers around it.
    public static ParkArea Bay(string name, Transform parent, Vector3 position)
    {
        // Bay sets a world position, unlike Box's local one, so callers pass world coordinates:
        // Level passes (0, 0, 40) for a node already at (0, 0, 40).
        ParkArea area = Add<ParkArea>(name, parent);
        area.transform.position = position;
        area.gameObject.AddComponent<MiniMapPoint>();
        // Resources.Load gives null when nothing is found under the path, which leaves parkinfo
        // null.
        area.parkinfo = (GameObject)Resources.Load("LoadBar/ParkInfo");
        area.center = Box("center", area.transform, Vector3.zero, new Vector3(4, 3, 8)).gameObject.AddComponent<ParkTriger>();
        area.Sides = new ParkTriger[4];
        // The center is 4 wide and 8 long. Sides 0 and 1 are 1 wide at x = ±2.5, covering 2 to 3
        // on each side, just outside the center's span from -2 to 2. Sides 2 and 3 are 1 deep at z
        // = ±4.5, covering 4 to 5, just past the center's span from -4 to 4.
        Vector3[] sides = { new Vector3(-2.5f, 0, 0), new Vector3(2.5f, 0, 0), new Vector3(0, 0, 4.5f), new Vector3(0, 0, -4.5f) };
        for (int i = 0; i < 4; i++)
        {
            Vector3 size = i < 2 ? new Vector3(1, 3, 8) : new Vector3(4, 3, 1);
            area.Sides[i] = Box("side" + i, area.transform, sides[i], size).gameObject.AddComponent<ParkTriger>();
        }
        return area;
    }

    /// <summary>
    /// nodeName copies the object name, and every node made here gets the "MissionPoint" tag.
    /// </summary>
    public static T Node<T>(string name, Transform parent) where T : MissionNode
    {
        T node = Add<T>(name, parent);
        node.nodeName = name;
        node.gameObject.tag = "MissionPoint";
        return node;
    }

    // Level n: the car placed at the start, one bay to park in, the success node; stars 2 and 3
    // from a no-hit task, with a no-hit zone over the level, and a time task (as the levels' data
    // names them). extra adds to the level.
    public static GameObject Level(int n, Action<Transform> extra)
    {
        return Host.Prefab("Level" + n, root =>
        {
            Transform t = root.transform;
            // StartPoint is made first, so it is child 0 of the level root; Step in the vehicle
            // steps reads child 0 as the start node.
            SetCarPositionNode start = Node<SetCarPositionNode>("StartPoint", t);
            start.view = Obj("View", start.transform);
            ParkCarNode park = Node<ParkCarNode>("Park", t);
            park.transform.position = new Vector3(0, 0, 40);
            // The bay and its node both sit at z 40, forty units ahead of the start at the origin.
            park.parckAre = Bay("ParkArea", park.transform, new Vector3(0, 0, 40));
            Node<SuccessNode>("Success", t);
            Add<CarHitDetect>("NoHit", t);
            // The zone is centered at z 20 and is 60 long, so it covers z -10 to 50 and x -10 to
            // 10. That includes the start at 0 and the bay with its side triggers, which span z 35
            // to 45.
            Box("NoHitZone", t, new Vector3(0, 0, 20), new Vector3(20, 6, 60)).gameObject.AddComponent<CanNotHitTrigger>();
            InGameTimeDetect timeTask = Add<InGameTimeDetect>("InTime", t);
            // The time task allows 90 and carries mission id 3.
            timeTask.maxTime = 90;
            timeTask.missionId = 3;
            // extra runs last, so anything it adds follows the fixed nodes in child order; null
            // adds nothing.
            extra?.Invoke(t);
        });
    }

    public static GameObject Car()
    {
        return Host.Prefab("car1", root =>
        {
            // The car root is tagged "Player" and carries the Rigidbody whose velocity DriveTo
            // zeroes.
            root.tag = "Player";
            root.AddComponent<Rigidbody>();
            root.AddComponent<RCCCarControllerV2>();
            PartyBus bus = root.AddComponent<PartyBus>();
            bus.body = new Material { name = "Body" };
            bus.body1 = new Material { name = "Body1" };
            bus.wheel = new Material { name = "Wheel" };
            CarMachineCtrl machine = root.AddComponent<CarMachineCtrl>();
            machine.cab = Obj("Cab", root.transform);
            machine.body = Obj("Body", root.transform);
            // ParkCube is the car's only solid box. CreatTrigger has the same 2.4 by 6 footprint
            // but is a trigger, twice as tall, on the "CarCreatTrigger" layer.
            Box("ParkCube", root.transform, Vector3.zero, new Vector3(2.4f, 1, 6), false);
            Box("CreatTrigger", root.transform, Vector3.zero, new Vector3(2.4f, 2, 6)).gameObject.layer = LayerMask.NameToLayer("CarCreatTrigger");
            // Connect sits 3.5 behind the center, half a unit past the rear of the 6-long box;
            // ItemPosition sits 1.5 up and 1 back.
            Obj("Connect", root.transform).transform.localPosition = new Vector3(0, 0, -3.5f);
            Obj("ItemPosition", root.transform).transform.localPosition = new Vector3(0, 1.5f, -1);
            foreach (string wheel in new[] { "WheelFL", "WheelFR", "WheelRL", "WheelRR" })
            {
                // One wheel collider is added for each corner, named front-left to rear-right.
                Add<WheelCollider>(wheel, root.transform);
            }
        });
    }

    static GameObject ParkInfo()
    {
        return Host.Prefab("ParkInfo", root =>
        {
            root.AddComponent<RectTransform>();
            // The prefab's bar is an Image on a child named Bar.
            root.AddComponent<ParkInfo>().bar = Ui("Bar", root.transform).AddComponent<Image>();
        });
    }

    // The player drives the car into place: it ends there, at rest, facing the place's way.
    public static void DriveTo(Transform place)
    {
        // The car is read from CarParkGameRule.single, so this needs the level scene's rule
        // running with its car set.
        Transform car = CarParkGameRule.single.userCar.transform;
        car.position = place.position;
        // The car takes the place's exact position and rotation; for a bay, that is also the
        // center trigger's spot, since the center box sits at local zero.
        car.rotation = place.rotation;
        // Zeroing the velocity leaves the car at rest there instead of carrying its earlier
        // motion.
        car.GetComponent<Rigidbody>().velocity = Vector3.zero;
    }
}
