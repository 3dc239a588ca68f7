// Each test begins from a reset engine with the host's scenes and assets registered.
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest
{
    protected GameTest()
    {
        Host.Reset();
        ChangeScene.lastSceneName = null; // no scene change yet, as on a first run
        Scenes.Register();
        global::Main.Sington();
    }

    // Loads a scene as the game does and runs its first frame.
    protected static void Load(string scene)
    {
        Application.LoadLevel(scene);
        Host.Frame();
    }

    // Starts the ingame scene on the current level and runs it until the car is placed.
    protected static CarParkGameRule StartLevel()
    {
        Load("ingame");
        Host.Run(0.5f);
        return CarParkGameRule.single;
    }
}
