/*
 * Checks the garage's level page, the win flow and the parts a level rests on: the park bay, the
 * mission-node chain and the level start. OpenLevelPage loads the garage and fills its icons
 * straight away, Icon maps a one-based level to its zero-based icon, and Win drives the car into
 * the scene's park area and waits 8 s for the win panel. Level data and money go through Main's
 * single instance, so each test writes what it needs before it opens a page or starts a level.
 */
using UnityEngine;
using Xunit;

public class GarageAndWinTests : GameTest
{
    static Main Game => global::Main.Sington();

    static LevelSelect OpenLevelPage()
    {
        Load("Garage");
        LevelSelect select = Object.FindObjectOfType<LevelSelect>();
        // LoadData fills the icons at once, so tests can read them before any frame runs.
        select.LoadData();
        return select;
    }

    static LevelIcon Icon(LevelSelect select, int level)
    {
        // Level 1 is icon 0.
        return select.maker.GetIconList()[level - 1].GetComponent<LevelIcon>();
    }

    // Drives the car into the level's bay and runs until the win panel's buttons are up.
    static CarParkGameRule Win()
    {
        CarParkGameRule rule = CarParkGameRule.single;
        // The first ParkArea found is taken as the bay to win in.
        Scenes.DriveTo(Object.FindObjectOfType<ParkArea>().transform);
        Host.Run(8);
        return rule;
    }

    [Fact]
    public void TheLevelPageShowsTheDataAndOnlyUnlockedIconsChooseALevel()
    {
        // Level 2 is unlocked with three stars and weather 4, level 1 has one star, and level 3
        // stays locked.
        Game.GetNowLevelData(2).isunlcok = true;
        Game.GetNowLevelData(2).nowStars = 3;
        Game.GetNowLevelData(2).weather = 4;
        Game.GetNowLevelData(1).nowStars = 1;
        LevelSelect select = OpenLevelPage();
        Assert.Equal(40, select.maker.GetIconList().Count);
        LevelIcon one = Icon(select, 1), two = Icon(select, 2), three = Icon(select, 3);
        Assert.Equal(new[] { 1, 2, 3 }, new[] { one.level, two.level, three.level });
        Assert.Equal(40, Icon(select, 40).level);
        Assert.False(one.islock || two.islock);
        Assert.True(three.islock && three.lockimage.enabled);
        // One star enables only the first star image.
        Assert.True(one.stars[0].enabled);
        Assert.False(one.stars[1].enabled);
        // Stored weather 4 shows as 3 on the icon and later in the level, where it turns rain on.
        Assert.Equal(3, two.wheather);
        Assert.False(two.cup.activeSelf);
        Host.Run(2);
        // Three stars: the cup drops in once and is then shown at once.
        Assert.True(two.cup.activeSelf);
        Assert.False(two.starRoot.activeSelf);
        // The key for level 2 records that the cup animation has played.
        Assert.Equal(1, PlayerPrefs.GetInt("levelShowCupAnim2"));
        // Level 1 is the current level, so its icon is chosen and the task panel is open.
        Assert.True(one.choosedImage.activeSelf);
        Assert.True(select.taskPlane.gameObject.activeSelf);

        // A locked icon leaves the current level at 1; an unlocked one sets it and moves the
        // chosen mark.
        three.OnClick();
        Assert.Equal(1, Game.GetUserData().nowlevel);
        Assert.False(three.choosedImage.activeSelf);
        two.OnClick();
        Assert.Equal(2, Game.GetUserData().nowlevel);
        Assert.True(two.choosedImage.activeSelf);
        Assert.False(one.choosedImage.activeSelf);
        Host.Run(0.5f);
        // Within 0.5 s the chosen icon's background grows to 1.2, and the other stays at 1.
        Assert.Equal(1.2f, two.bgImage.transform.localScale.x, 3);
        Assert.Equal(1f, one.bgImage.transform.localScale.x, 3);

        select.Back();
        Host.Frame();
        Assert.Equal("Cover", Application.loadedLevelName);

        select = OpenLevelPage();
        // On the second visit the cup shows before any time passes.
        Assert.True(Icon(select, 2).cup.activeSelf);
        Host.Run(2);
        Assert.True(Icon(select, 2).choosedImage.activeSelf);
        // Playing leaves 4 play points and loads the level through Loading within 0.5 s.
        select.OnPlay();
        Assert.Equal(4, PPSystem.Instance().nowPP);
        Host.Frame();
        Assert.Equal("Loading", Application.loadedLevelName);
        Host.Run(0.5f);
        Assert.Equal("ingame", Application.loadedLevelName);
        Assert.Equal(3, CarParkGameRule.single.sceneChanger.nowWeaher);
        Assert.True(CarParkGameRule.single.sceneChanger.rain.activeSelf);
    }

    [Fact]
    public void EachWinPaysTheExtraBonusesTheOneTimeOnesOnceAndKeepsTheBestStars()
    {
        CarParkGameRule rule = StartLevel();
        // The first win totals 240.
        Win();
        Assert.Equal("240", rule.uiCtrl.totalBonus.text);

        // Played again: past 90 seconds the time task fails, two stars this time.
        rule.OnReset();
        // 93 s of play, past the 90 s limit.
        Host.Run(93, 0.1f);
        rule = Win();
        Assert.False(rule.ingameMission.star3);
        Assert.Equal("+20", rule.uiCtrl.Bonue1.text);
        Assert.Equal("+10", rule.uiCtrl.Bonus2.text);
        Assert.Equal("+0", rule.uiCtrl.Bonus3.text);
        // Money is 1000 to start, plus 240 from the first win and 20 + 10 + 0 from the second; the
        // best stars stay at 3.
        Assert.Equal(1000 + 240 + 30, Game.GetUserData().money);
        Assert.Equal(3, Game.GetNowLevelData(1).nowStars);
        Assert.NotNull(GameObject.Find("WinOverButton"));

        // Next: the garage opens on level 2 and clicks it, as on any visit.
        rule.OnNextLevel();
        Host.Run(0.1f);
        LevelSelect select = OpenLevelPage();
        // 2 s lets the page pick level 2 and open its task panel.
        Host.Run(2);
        Assert.Equal(2, Game.GetUserData().nowlevel);
        Assert.True(Icon(select, 2).choosedImage.activeSelf);
        Assert.True(select.taskPlane.gameObject.activeSelf);
    }

    [Fact]
    public void TheLastLevelsWinUnlocksNothingAndNextGoesToTheCover()
    {
        // Level 40 is the last of the 40 icons.
        Game.GetUserData().nowlevel = 40;
        StartLevel();
        CarParkGameRule rule = Win();
        Assert.Equal(3, Game.GetNowLevelData(40).nowStars);
        rule.OnNextLevel();
        Host.Run(0.5f);
        Assert.Equal("Cover", Application.loadedLevelName);
        // With no next level, the current level stays 40.
        Assert.Equal(40, Game.GetUserData().nowlevel);
    }

    [Fact]
    public void TheBayFillsOnlyForTheCenterAloneAStillCarAndWithNeedDirTheRightWay()
    {
        StartLevel();
        ParkArea bay = Object.FindObjectOfType<ParkArea>();
        Transform car = CarParkGameRule.single.userCar.transform;
        Rigidbody body = car.GetComponent<Rigidbody>();
        // needDir makes the car's heading count as well.
        bay.needDir = true;
        Scenes.DriveTo(bay.transform);
        // Settling down is still: only the speed over the ground counts.
        body.velocity = new Vector3(0, -1, 0);
        Host.Run(0.3f);
        Assert.True(bay.time > 0.2f);
        // Sideways speed sets the bay timer back to 0, and so does standing 1 unit off the bay's
        // center.
        body.velocity = new Vector3(1, 0, 0);
        Host.Run(0.1f);
        Assert.Equal(0, bay.time);
        body.velocity = Vector3.zero;
        Host.Run(0.3f);
        car.position += new Vector3(1, 0, 0);
        Host.Run(0.1f);
        Assert.Equal(0, bay.time);
        car.position = bay.transform.position;
        Host.Run(0.3f);
        float time = bay.time;
        Assert.True(time > 0.2f);
        // At 60° yaw the timer neither resets nor grows; at 40° it runs on until the bay fills and
        // the first star is earned.
        car.eulerAngles = new Vector3(0, 60, 0);
        Host.Run(0.3f);
        Assert.Equal(time, bay.time);
        car.eulerAngles = new Vector3(0, 40, 0);
        Host.Run(1);
        Assert.True(bay.succeed);
        Assert.Equal(1, bay.progress);
        Assert.True(CarParkGameRule.single.ingameMission.star1);
    }

    [Fact]
    public void TheNodeChainFollowsItsJumpsParentsAndAutoComplete()
    {
        MissionNode root = Scenes.Node<MissionNode>("R", null);
        root.isParent = true;
        MissionNode a = Scenes.Node<MissionNode>("A", root.transform);
        MissionNode b = Scenes.Node<MissionNode>("B", root.transform);
        MissionNode c = Scenes.Node<MissionNode>("C", root.transform);
        a.isAutoComplete = true;
        // A completes by itself on start, and its jump to 2 lands on C, the third child, so B is
        // skipped.
        a.jumpType = MissionNode.JumpType.JUMP;
        a.JumpTo = 2;
        // C is a parallel parent, so all its children start together; its BACK jump runs when it
        // completes.
        c.isParent = c.isParallel = true;
        c.jumpType = MissionNode.JumpType.BACK;
        MissionNode c1 = Scenes.Node<MissionNode>("C1", c.transform);
        MissionNode c2 = Scenes.Node<MissionNode>("C2", c.transform);
        c2.isCompleteParent = true;

        root.MissionStart();
        // Completed nodes get "--Done" appended to their names.
        Assert.Equal("A--Done", a.name);
        Assert.False(b.isActive);
        Assert.True(c.isActive && c1.isActive && c2.isActive);

        // C2 completes its parent; C's BACK jump then starts B, while C1 stays active.
        c2.MissionComplete();
        Assert.Equal("C--Done", c.name);
        Assert.True(b.isActive && c1.isActive);

        // A node with no parent completes and calls back with nowhere to jump.
        bool over = false;
        root.overEvent = () => over = true;
        root.MissionComplete();
        Assert.True(over);
    }

    [Fact]
    public void TheLevelStartsAndTheArrowPointsEachSecondAtTheNearestTargetOnTheGround()
    {
        CarParkGameRule rule = StartLevel();
        Transform high = Scenes.Obj("High").transform;
        // A target 100 units up and 30 ahead, added to the level's main targets.
        high.position = new Vector3(0, 100, 30);
        rule.ingameMission.mainTarget.Add(high);
        rule.ChangeToLookOther();
        // The look-other flag clears within the first second, and by the second the arrow has
        // turned to the new target.
        Host.Run(1);
        Assert.False(rule.arrowLookOther);
        Host.Run(1);
        Assert.Same(high, rule.arrow.lookTarget);
        // 2.5 seconds in: the overlay is gone, the back view follows the car, the countdown runs.
        Assert.False(rule.startBlack.gameObject.activeSelf);
        Assert.Same(rule.userCar.transform, rule.followCamera.target);
        Assert.False(rule.uiCtrl.cameraButtons[3].normalLook.activeSelf);
        Assert.Equal("01:57", rule.uiCtrl.gameTimeText.text);
    }
}
