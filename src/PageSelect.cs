using UnityEngine;

/// <summary>
/// A paged selector's page count and current page (PagePoint1 draws its dots).
/// </summary>
public class PageSelect : MonoBehaviour
{
    public int maxPage;
    public int nowPage;
}
