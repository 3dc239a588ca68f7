using UnityEngine;
using Xunit;

public class StartTests : GameTest
{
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
