// Stand-in for the RCC vehicle controller (vehicle physics not rebuilt): the settings the game writes and reads.
using UnityEngine;

public class RCCCarControllerV2 : MonoBehaviour
{
    public bool canControl = true;
    public float steerAngle;
    public float maxspeed;
}
