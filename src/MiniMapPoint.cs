using UnityEngine;

/// <summary>
/// A point shown on the minimap in uiColor.
/// </summary>
public class MiniMapPoint : MonoBehaviour
{
    public Color uiColor = Color.white;
}
