using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The level's traffic: keeps the point where the player's car respawns and the traffic cars it
/// has spawned, which a respawn clears.
/// </summary>
public class EasyTrafficSystem : MonoBehaviour
{
    public Vector3 oldCarPosition;
    public Vector3 oldCarAngle;
    public List<GameObject> cars = new List<GameObject>();

    public void FreashPoint(Vector3 position, Vector3 eulerAngles)
    {
        oldCarPosition = position;
        oldCarAngle = eulerAngles;
    }

    public void ClearCars()
    {
        for (int i = 0; i < cars.Count; i++)
        {
            Destroy(cars[i]);
        }
        cars.Clear();
    }
}
