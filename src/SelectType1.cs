using UnityEngine;

/// <summary>
/// Marks the garage's page selector; it has no behaviour of its own.
/// </summary>
public class SelectType1 : MonoBehaviour
{
}
