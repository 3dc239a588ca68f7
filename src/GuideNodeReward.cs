using UnityEngine;

/// <summary>
/// The cash reward of a checkpoint, given when the bus enters it.
/// </summary>
public class GuideNodeReward : MonoBehaviour
{
    public void BusEnter(Collider other)
    {
        CarParkGameRule.single.CheckPointEnter();
    }
}
