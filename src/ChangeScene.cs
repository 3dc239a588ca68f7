using UnityEngine;

/// <summary>
/// Loads a scene straight away and notes the scene it came from (Shop goes back to it); before
/// any change that is the scene the game is in.
/// </summary>
public class ChangeScene
{
    static string lastScene;
    public static string lastSceneName { get { return lastScene ?? Application.loadedLevelName; } set { lastScene = value; } }

    public static void StartChange(string sceneName, int mode)
    {
        lastSceneName = Application.loadedLevelName;
        Application.LoadLevel(sceneName);
    }
}
