/*
 * Counts colliders named ParkCube inside this trigger and keeps the latest one as target. When one
 * leaves a trigger named center, the mission's parkFailTimes goes up by one.
 */
using UnityEngine;

public class ParkTriger : MonoBehaviour
{
    public int hitCount;
    public Transform target;
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.name == "ParkCube")
        {
            hitCount++;
            target = other.transform;
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.name == "ParkCube")
        {
            hitCount--;
            target = null;
            if (name == "center")
            {
                CarParkGameRule.single.ingameMission.parkFailTimes ++;
            }
        }
    }

}
