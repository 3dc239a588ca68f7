using UnityEngine;

/// <summary>
/// The loading scene's script. LoadScene notes the scene and loads the loading scene; there Start
/// loads the noted scene, which comes in at the end of that frame, at normal time (a paused level
/// keeps the scale at 0 until it is gone).
/// </summary>
public class Loading : MonoBehaviour
{
    public static string nextSceneName;

    public static void LoadScene(string sceneName, string loadingSceneName)
    {
        nextSceneName = sceneName;
        Application.LoadLevel(loadingSceneName);
    }

    void Start()
    {
        TimeManager.scale = 1;
        Application.LoadLevel(nextSceneName);
    }
}
