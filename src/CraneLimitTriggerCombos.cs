using UnityEngine;

/// <summary>
/// The trigger colliders that limit the crane around a cargo; ResetTrigger switches them all on
/// again.
/// </summary>
public class CraneLimitTriggerCombos : MonoBehaviour
{
    public Collider[] triggers;

    public void ResetTrigger()
    {
        foreach (Collider trigger in triggers)
        {
            trigger.enabled = true;
        }
    }
}
