// Free mode: its unlock by stars or purchase, and the free-mode level's checkpoints, deliveries and
// result.
using System.Linq;
using UnityEngine;
using Xunit;

public class FreeModeTests : GameTest
{
    // The game has run before: its first-run flags are written.
    public FreeModeTests()
    {
        // xUnit builds a new instance of the class for every test, so each test starts with these
        // flags already written.
        ModeInfo.GetSington().GameStartSet();
    }

    /// <summary>
    /// Writes a level's star count straight into its saved data, so the unlock target can be
    /// reached without playing.
    /// </summary>
    static void Stars(int level, int stars)
    {
        global::Main.Sington().GetNowLevelData(level).nowStars = stars;
    }

    static int Money => global::Main.Sington().GetUserData().money;

    /// <summary>
    /// FindObjectOfType gives null when the scene has no free-mode manager, and the node helpers
    /// below then fail.
    /// </summary>
    static FreeModeNodeManage_Truck Manager => Object.FindObjectOfType<FreeModeNodeManage_Truck>();

    /// <summary>
    /// Takes the last object that FindObjectsOfType returns; Last throws when there is none of that
    /// type.
    /// </summary>
    static T Newest<T>() where T : MissionNode => Object.FindObjectsOfType<T>().Last();

    /// <summary>
    /// The manager holds the placed nodes as children, and this reads the last one; with no
    /// children the index is -1 and GetChild fails.
    /// </summary>
    static Transform NewestNode() => Manager.transform.GetChild(Manager.transform.childCount - 1);

    // c a checkpoint, T a trailer, P a park area.
    static char Kind(Transform node) => node.GetComponent<GetBodyNode>() ? 'T' : node.GetComponent<FreeModeLevel>() ? 'P' : 'c';

    // The cover's lock info, started.
    static FreeModeLockInfo LockInfo()
    {
        Load("Cover");
        // One frame lets the cover's components run their start-up before the lock info is read.
        Host.Frame();
        return Object.FindObjectOfType<FreeModeLockInfo>();
    }

    // Free mode as the menu leaves it, the level started.
    static CarParkGameRule StartFreeMode()
    {
        Scenes.EnterFreeMode();
        // Seeding Unity's random generator after entering free mode and before the level starts
        // makes the kinds and positions of the placed nodes repeat from run to run.
        Random.InitState(1);
        return StartLevel();
    }

    [Fact]
    public void FreeModeOpensAtTheStarTarget()
    {
        // Levels 2 to 10 at three stars make nine levels, one short of the target of 10.
        for (int i = 2; i <= 10; i++)
        {
            Stars(i, 3);
        }
        FreeModeLockInfo info = LockInfo();
        // The count is of three-star levels, so nine of them give 9 against 10; the next test
        // reads 9 again from 29 stars in all.
        Assert.Equal("9/10", info.nowAndDestStarNumber[0].text);
        // While free mode is locked, the lock object shows and the unlock tip does not.
        Assert.True(info.freeModeObj[0].activeSelf);
        Assert.False(info.tip.activeSelf);
        FreeModeUI ui = Object.FindObjectOfType<FreeModeUI>();
        Assert.True(ui.nomalModeUI[0].activeSelf && !ui.freeModeUI[0].activeSelf);
        UITween.ShowTween("FreeModePanel");
        Host.Frame();
        FreeModePopPanel panel = Object.FindObjectOfType<FreeModePopPanel>();
        // The pop panel repeats the target and the count as text in several places.
        Assert.Equal("10 9 10 9 10", string.Join(" ", panel.destStar.text, panel.nowStar.text, panel.destStar2.text, panel.nowStar2.text, panel.destStar3.text));
        // The bar fills by count over target: 9 / 10 = 0.9.
        Assert.Equal(0.9f, panel.ProsessSliderImage.fillAmount, 3);
        Assert.Equal("$3.99 $3.99", panel.freeModeFriceText.text + " " + panel.priceText.text);

        // Level 11 makes ten three-star levels; reloading the cover checks the unlock again and
        // saves it under FreeModeIsUnLock as 1.
        Stars(11, 3);
        info = LockInfo();
        Assert.False(info.freeModeObj[0].activeSelf);
        Assert.True(info.tip.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("FreeModeIsUnLock"));

        // The win's tip check shows the free-mode tip.
        CarParkGameRule rule = StartLevel();
        rule.FreshTip();
        Assert.True(rule.freeModeTip.activeSelf);
    }

    [Fact]
    public void TheStarUnlockIsKeptAndTheTipShowsOnlyBeforeFirstEntry()
    {
        for (int i = 1; i <= 10; i++)
        {
            Stars(i, 3);
        }
        // Ten three-star levels unlock free mode here without a visit to the cover.
        Assert.True(ModeInfo.GetSington().UnlockFreeMode());
        // Dropping level 10 to two stars leaves nine, below the target, yet the lock object stays
        // hidden: the unlock is kept.
        Stars(10, 2);
        Assert.Equal(9, ModeInfo.GetSington().NowStarNumber());
        FreeModeLockInfo info = LockInfo();
        Assert.False(info.freeModeObj[0].activeSelf);
        Assert.False(info.tip.activeSelf);

        // Once free mode has been entered, the tip stays hidden on the cover and on the level's
        // win check, even with ten again.
        Stars(10, 3);
        Scenes.EnterFreeMode();
        Assert.False(LockInfo().tip.activeSelf);
        CarParkGameRule rule = StartLevel();
        rule.FreshTip();
        Assert.False(rule.freeModeTip.activeSelf);
    }

    [Fact]
    public void OnlyAnApprovedPurchaseUnlocksFreeMode()
    {
        Load("Cover");
        UITween.ShowTween("FreeModePanel");
        Host.Frame();
        FreeModePopPanel panel = Object.FindObjectOfType<FreeModePopPanel>();
        // Without approvePurchases the buy fails: the panel stays open and locked, free mode stays
        // shut and the interstitial flag is left set.
        panel.OnRealMoneyBuy();
        Host.Run(0.5f);
        Assert.True(panel.gameObject.activeSelf && panel.LockFreemodeImage.activeSelf);
        Assert.False(ModeInfo.GetSington().UnlockFreeMode());
        Assert.True(ZallalinSDK.Instance().isAdmobInterstitialOpen);

        // From here the SDK grants purchases, so the same button closes the panel, swaps the
        // locked image for the normal one and clears the interstitial flag.
        ZallalinSDK.Instance().approvePurchases = true;
        panel.OnRealMoneyBuy();
        Host.Run(0.5f);
        Assert.False(panel.gameObject.activeSelf || panel.LockFreemodeImage.activeSelf);
        Assert.True(panel.nomalFreemodeImage.activeSelf);
        Assert.True(ModeInfo.GetSington().UnlockFreeMode());
        Assert.False(ZallalinSDK.Instance().isAdmobInterstitialOpen);
    }

    [Fact]
    public void FreeModePlacesNodesNearestFirstOneAfterAnother()
    {
        CarParkGameRule rule = StartFreeMode();
        // Free mode shows the fuel button and hides the three-star display of a normal level.
        Assert.NotNull(Manager);
        Assert.True(rule.oilButton.activeSelf);
        Assert.False(rule.treeStars.activeSelf);
        // At 3.56 s the first checkpoint is placed at the nearest position, (-30, 0, 0), but it
        // becomes active only within the next 0.1 s.
        Host.Run(3.56f);
        GuidePointNode first = Newest<GuidePointNode>();
        Assert.Equal(new Vector3(-30, 0, 0), first.transform.position);
        Assert.False(first.isActive);
        Host.Run(0.1f);
        Assert.True(first.isActive);
        // The free-mode clock counts up from its start value, so after 3.66 s of play it reads
        // above 4.
        Assert.True(rule.time > 4);

        // Reaching the checkpoint deactivates it and places the next one, which gives the count of
        // two mission nodes.
        Scenes.DriveTo(first.transform);
        Host.Frame();
        Assert.False(first.isActive);
        Assert.Equal(2, Object.FindObjectsOfType<MissionNode>().Length);
        Host.Run(15);
        // Unity's == reports a destroyed object as null, so this checks that the reached
        // checkpoint is removed within 15 s.
        Assert.True(first == null);
    }

    [Fact]
    public void ACheckpointPaysAfterItsRewardAnimation()
    {
        CarParkGameRule rule = StartFreeMode();
        Host.Run(4);
        Scenes.DriveTo(Newest<GuidePointNode>().transform);
        Host.Frame();
        // The +200 text and the cash animation show at once, but the money is added only after the
        // animation, about 1 s later.
        Assert.Equal("+200", rule.getRewardText.text);
        Assert.True(rule.cashAnim.gameObject.activeSelf);
        Assert.Equal(1000, Money);
        Host.Run(1.1f);
        Assert.Equal(1200, Money);
        Assert.Equal(1, rule.freeModeCheckPointNumber);
        // The on-screen figure counts this run's earnings, 200, not the saved total of 1200.
        Assert.Equal("200", rule.uiCtrl.nowMoneyText.text);
    }

    // Plays the nodes as they come, driving into each and waiting there, up to one of the given
    // kind; gives the kinds played.
    static string PlayNodesUpTo(char last)
    {
        string kinds = "";
        // The 40-node cap stops the loop if the wanted kind never comes.
        while (kinds.Length < 40 && !kinds.EndsWith(last))
        {
            Transform node = NewestNode();
            char kind = Kind(node);
            kinds += kind;
            // A trailer is entered through its own park area, a park area through the area of its
            // first unlock node, and a checkpoint at its own position; the 2.5 s wait then lets
            // the node register and the next one be placed.
            Scenes.DriveTo(kind == 'T' ? node.GetComponent<GetBodyNode>().parkAre.transform
                : kind == 'P' ? node.GetComponentsInChildren<UnlockBodyNode>()[0].parckAre.transform : node);
            Host.Run(2.5f);
        }
        return kinds;
    }

    [Fact]
    public void FreeModeGoesOnAfterEachDeliveryAndTheTrailerGoes9sLater()
    {
        CarParkGameRule rule = StartFreeMode();
        PartyBus bus = rule.userCar.GetComponent<PartyBus>();
        Host.Run(4.2f);
        // Played up to and including the first trailer, which the bus now tows.
        PlayNodesUpTo('T');
        GameObject trailer = bus.nowConnetBody;
        int money = Money;
        string kinds = PlayNodesUpTo('P');
        // Every node played except the closing park area pays 200, and the delivery pays 500; for
        // "ccP" that is 2 × 200 + 500 = 900.
        Assert.Equal(money + 200 * (kinds.Length - 1) + 500, Money);
        // Delivery unhooks the trailer but leaves it in the scene for a while.
        Assert.True(bus.nowConnetBody == null && trailer != null);
        // The trailer is still there after 8.5 s more and gone 0.1 s later.
        Host.Run(8.5f);
        Assert.True(trailer != null);
        Host.Run(0.1f);
        Assert.True(trailer == null);

        // The next delivery, then the third trailer.
        Assert.EndsWith("T", PlayNodesUpTo('P') + PlayNodesUpTo('T'));
    }

    [Fact]
    public void TrailersAndParkAreasComeOneInFiveInTurnAtPositionsReusedInOrder()
    {
        StartFreeMode();
        // 2 s into the level the manager exists, so nodes can be added by hand.
        Host.Run(2);
        FreeModeNodeManage_Truck manager = Manager;
        // With this seed: c a checkpoint, T a trailer, P a park area. The positions, sorted by
        // distance to the car at the origin, are taken in that order and again once all are used.
        Random.InitState(2);
        string kinds = "";
        for (int i = 0; i < 20; i++)
        {
            // Each AddCheckPoint call adds one node as the manager's last child, with no driving
            // needed.
            manager.AddCheckPoint();
            Transform node = NewestNode();
            kinds += Kind(node);
            // Positions come in the order 3, 1, 2, 0 of Scenes.FreeModePositions and wrap every
            // four calls, so i = 5 uses index 1.
            Assert.Equal(Scenes.FreeModePositions[new[] { 3, 1, 2, 0 }[i % 4]], node.position);
        }
        Assert.Equal("ccTPccccTPTcccccPTcc", kinds);
    }

    [Fact]
    public void AnAccidentShowsTheResultOnce()
    {
        CarParkGameRule rule = StartFreeMode();
        // The result reads the checkpoint count: 5 checkpoints at 200 each give the reward of
        // 1000.
        rule.freeModeCheckPointNumber = 5;
        // A 10 × 3 × 10 box 20 units ahead of the origin, made into a dead zone.
        BoxCollider zone = Scenes.Box("DeadZone", null, new Vector3(0, 0, 20), new Vector3(10, 3, 10));
        zone.gameObject.AddComponent<DeadZone>();
        Scenes.DriveTo(zone.transform);
        Host.Run(3.5f);
        CarParkUICtrl ui = rule.uiCtrl;
        Assert.True(ui.result.activeInHierarchy);
        Assert.Equal(" x5  x200", ui.FreeModeInfo.text);
        Assert.Equal("1000", ui.FreeModeReward.text);
        Assert.Equal("1000", ui.FreeModeTotal.text);

        // Leaving the zone kills the car again: the panel stays as it was.
        rule.freeModeCheckPointNumber = 6;
        rule.userCar.transform.position = Vector3.zero;
        Host.Run(5);
        Assert.Equal(" x5  x200", ui.FreeModeInfo.text);
    }
}
