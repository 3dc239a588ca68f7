using UnityEngine;

/// <summary>
/// Plays UI particle effects: a copy of the effect at a position, removed after lifeTime.
/// </summary>
public class UIParticlesManage : MonoBehaviour
{
    public static UIParticlesManage single;
    public GameObject congratulationParticle;
    public float lifeTime = 3;

    void Awake()
    {
        single = this;
    }

    public void PlayParticle(Vector3 position, GameObject particle, Transform parent)
    {
        GameObject effect = (GameObject)Instantiate(particle);
        effect.transform.SetParent(parent);
        effect.transform.position = position;
        Destroy(effect, lifeTime);
    }
}
