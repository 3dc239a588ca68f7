using UnityEngine;

/// <summary>
/// On the follow camera: while useAngel is on, SmoothFollow turns the back view by angle degrees.
/// </summary>
public class CarBackCameraDeal : MonoBehaviour
{
    public bool useAngel;
    public float angle = 45;
}
