using UnityEngine;
using Xunit;

public class StartTests : GameTest
{
    [Fact]
    public void MainLoadsTheGameData()
    {
        global::Main main = global::Main.Sington();
        Assert.Equal("car1", main.GetUserData().nowcar);
        Assert.Equal(1, main.GetUserData().nowlevel);
        Assert.Equal("Park in the marked bay", main.GetNowLevelData(1).mission1);
        Assert.True(main.GetNowLevelData(1).isunlcok);
        Assert.False(main.GetNowLevelData(2).isunlcok);
        Assert.Equal(40, main.GetKeysBySchema("LevelData").Count);
        Assert.Equal("level40", main.GetKeysBySchema("LevelData")[39]);
        Assert.Null(main.GetNowLevelData(41));
    }

    [Fact]
    public void Level1IsPlayedFromTheGarageToTheWin()
    {
        Load("Garage");
        LevelSelect select = Object.FindObjectOfType<LevelSelect>();
        select.LoadData();
        Host.Run(2);
        Assert.Equal("Park in the marked bay", select.taskPlane.taskTexts[0].text);
        select.OnPlay();
        Host.Run(1);
        Assert.Equal("ingame", Application.loadedLevelName);
        Scenes.DriveTo(Object.FindObjectOfType<ParkArea>().transform);
        Host.Run(8);
        Assert.True(CarParkGameRule.single.uiCtrl.win.activeInHierarchy);
        Assert.True(global::Main.Sington().GetNowLevelData(2).isunlcok);
        Assert.Equal(1240, global::Main.Sington().GetUserData().money);
    }
}
