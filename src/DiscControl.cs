using UnityEngine;

/// <summary>
/// Marks a crane's disc; it has no behaviour of its own.
/// </summary>
public class DiscControl : MonoBehaviour
{
}
