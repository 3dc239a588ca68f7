using UnityEngine;

/// <summary>
/// Loads a scene straight away and notes the scene it came from (Shop goes back to it).
/// </summary>
public class ChangeScene
{
    public static string lastSceneName;

    public static void StartChange(string sceneName, int mode)
    {
        lastSceneName = Application.loadedLevelName;
        Application.LoadLevel(sceneName);
    }
}
