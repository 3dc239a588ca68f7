// The prefabs that the level's retry, the menus' back key and the dialogs load by name.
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
        // The dialog that InfoWindowsCtrl opens; its yes and no buttons call OnYes and OnNo.
        Host.Asset("InfoWindows", Host.Prefab("InfoWindows", root =>
        {
            root.AddComponent<RectTransform>();
            InfoWindowsCtrl window = root.AddComponent<InfoWindowsCtrl>();
            window.infoText = Label("Text", root.transform);
            Ui("Yes", root.transform);
            window.noButton = Ui("No", root.transform);
        }));
    }
}
