using UnityEngine;

/// <summary>
/// A reward animation: PlayAnim shows the object for animTime seconds.
/// </summary>
public class GetRewardAnim : MonoBehaviour
{
    public float animTime = 1;

    public void PlayAnim()
    {
        gameObject.SetActive(true);
        CancelInvoke();
        Invoke("Hide", animTime);
    }

    void Hide()
    {
        gameObject.SetActive(false);
    }
}
