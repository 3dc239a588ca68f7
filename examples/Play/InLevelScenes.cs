// The prefabs that the level's retry and the menus' back key load by name.
using UnityEngine;

public static partial class Scenes
{
    static void RegisterInLevel()
    {
        // The play point adder that a retry without play points opens; its buttons call WatchAd and Close.
        Host.Asset("PPAddCanvas", Host.Prefab("PPAddCanvas", root =>
        {
            root.AddComponent<RectTransform>();
            root.AddComponent<PPAdderCanvas>();
        }));
        // The exit prompt that Escape opens in a menu scene.
        Host.Asset("ExitGame", Host.Prefab("ExitGame", root => root.AddComponent<RectTransform>()));
    }
}
