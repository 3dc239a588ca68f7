using UnityEngine;

/// <summary>
/// The loading scene's script. LoadScene notes the scene and loads the loading scene; there Start
/// loads the noted scene, which comes in at the end of that frame.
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
        Application.LoadLevel(nextSceneName);
    }
}
