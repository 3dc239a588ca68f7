/*
 * Checks that Main, created by the GameTest constructor, loads the default user and level data:
 * car, level, level 1's mission and lock flags, and 40 ordered level keys.
 */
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
}
