// The host's part for free mode: the cover's free-mode lock and unlock panel, the menu's entry to
// free mode, and the level "Level/Level_FreeMode" with its node prefabs.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    // Where the free-mode nodes may be placed, in the level's order (not by distance).
    public static readonly Vector3[] FreeModePositions = { new Vector3(0, 0, 90), new Vector3(50, 0, 0), new Vector3(0, 0, -70), new Vector3(-30, 0, 0) };

    static void RegisterFreeMode()
    {
        Host.Asset("Level/Level_FreeMode", FreeModeLevelPrefab());
    }

    // The cover: the free-mode lock with its star counts and tip, the free-mode and normal-mode
    // groups, and the unlock panel shown by its tween name (its buy button calls OnRealMoneyBuy,
    // its close button HideFreePanel).
    static void Cover()
    {
        Transform canvas = Ui("Canvas", null).transform;
        FreeModeLockInfo info = Ui("FreeModeLock", canvas).AddComponent<FreeModeLockInfo>();
        GameObject stars = Ui("LockStars", info.transform);
        info.destStarNumber = new[] { Label("DestStars", stars.transform) };
        info.nowStarNumber = new[] { Label("NowStars", stars.transform) };
        info.nowAndDestStarNumber = new[] { Label("Stars", stars.transform) };
        info.freeModeObj = new[] { Ui("Lock", info.transform), stars };
        info.tip = Ui("Tip", info.transform);
        FreeModeUI modes = Ui("ModeUI", canvas).AddComponent<FreeModeUI>();
        modes.freeModeUI = new[] { Ui("FreeMode", modes.transform) };
        modes.nomalModeUI = new[] { Ui("NormalMode", modes.transform) };

        FreeModePopPanel panel = Panel("FreeModePanel", "FreeModePanel", canvas).AddComponent<FreeModePopPanel>();
        Transform p = panel.transform;
        panel.destStar = Label("DestStar", p);
        panel.nowStar = Label("NowStar", p);
        panel.destStar2 = Label("DestStar2", p);
        panel.nowStar2 = Label("NowStar2", p);
        panel.ProsessSliderImage = Ui("Progress", p).AddComponent<Image>();
        panel.destStar3 = Label("DestStar3", p);
        panel.LockFreemodeImage = Ui("Locked", p);
        panel.nomalFreemodeImage = Ui("Open", p);
        panel.freeModeFriceText = Label("FreeModePrice", p);
        panel.priceText = Label("Price", p);
    }

    // Free mode as the cover's menu enters it (that script is not part of this code): the game has
    // started, so its first-run flags are written, and the menu sets the mode and notes the entry.
    public static void EnterFreeMode()
    {
        ModeInfo.GetSington().GameStartSet();
        PlayerPrefs.SetInt(ModeInfo.GetSington().IsFreeMode, 1);
        PlayerPrefs.SetInt(ModeInfo.GetSington().HaveEnteredFreeMode, 1);
    }

    // The node manager with its positions and node prefabs, and the delivery reward notice.
    static GameObject FreeModeLevelPrefab()
    {
        GameObject checkPoint = Host.Prefab("CheckPoint", CheckPoint);
        GameObject trailer = Host.Prefab("TrailerNode", TrailerNode);
        GameObject park = Host.Prefab("ParkNode", ParkNode);
        return Host.Prefab("Level_FreeMode", root =>
        {
            FreeModeNodeManage_Truck manage = root.AddComponent<FreeModeNodeManage_Truck>();
            manage.checkPointPrefab = checkPoint;
            manage.carBodyPrefab = new[] { trailer };
            manage.parkAreaPrefab = park;
            manage.notUsedPositions = new List<NodePosition>();
            manage.UsedPositions = new List<NodePosition>();
            for (int i = 0; i < FreeModePositions.Length; i++)
            {
                NodePosition p = Add<NodePosition>("Position" + i, root.transform);
                p.transform.position = FreeModePositions[i];
                manage.notUsedPositions.Add(p);
            }

            // Shown by UnlockBodyNode through its tween name. Built shown: its Start reads the amount
            // before the first delivery plays it.
            GameObject notice = Ui("FreeModeReward", root.transform);
            notice.AddComponent<Image>();
            notice.AddComponent<UITween>().tweenName = "freeModeReward";
            FreeModeReward reward = notice.AddComponent<FreeModeReward>();
            reward.rewardText = Label("Amount", notice.transform);
            reward.rewardText.text = "500";
        });
    }

    // A checkpoint: its trigger on the node, its view, its reward.
    static void CheckPoint(GameObject root)
    {
        GuidePointNode node = root.AddComponent<GuidePointNode>();
        node.nodeName = "CheckPoint";
        node.view = Obj("View", root.transform);
        node.view.AddComponent<MiniMapPoint>();
        node.view.AddComponent<MeshRenderer>();
        node.guideNodeReward = root.AddComponent<GuideNodeReward>();
        BoxCollider box = root.AddComponent<BoxCollider>();
        box.size = new Vector3(6, 3, 6);
        box.isTrigger = true;
    }

    // A trailer to hitch: the bay the car parks in, with the hitch on it, and the trailer behind.
    static void TrailerNode(GameObject root)
    {
        GetBodyNode node = root.AddComponent<GetBodyNode>();
        node.nodeName = "TrailerNode";
        node.parkAre = Bay("ParkArea", root.transform, Vector3.zero);
        node.parkAre.gameObject.AddComponent<TrailerHitch>().trailer = Trailer(root.transform, new Vector3(0, 0, -10)).gameObject;
    }

    // A delivery spot: the bay to leave the trailer in, refilled with a park item or a parked car.
    static void ParkNode(GameObject root)
    {
        FreeModeLevel level = root.AddComponent<FreeModeLevel>();
        level.nodeName = "ParkNode";
        level.isParent = true;
        level.parkItems = new List<GameObject> { Host.Prefab("Cones"), Host.Prefab("Boxes") };
        level.parkCar = Host.Prefab("ParkedCar");
        UnlockBodyNode unlock = Add<UnlockBodyNode>("Unhitch", root.transform);
        unlock.nodeName = "Unhitch";
        unlock.isCompleteParent = true;
        unlock.parckAre = Bay("ParkArea", unlock.transform, Vector3.zero);
    }
}
