/*
 * Builds count icons under content as a grid, columns to a row, with each row one cellSize.y below
 * the last.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Makes the level icons under content, row by row, columns to a row.
/// </summary>
public class LevelListMaker : MonoBehaviour
{
    public GameObject iconPrefab;
    public Transform content;
    public int columns = 5;
    public Vector2 cellSize = new Vector2(200, 200);
    private List<GameObject> icons = new List<GameObject>();

    public List<GameObject> MakeList(int count)
    {
        for (int i = 0; i < count; i++)
        {
            GameObject icon = (GameObject)Instantiate(iconPrefab);
            icon.transform.SetParent(content, false);
            // With columns 5 and a cell of 200, icon 7 lands at (400, -200): its column is 7 % 5 =
            // 2 and its row is 7 / 5 = 1.
            icon.GetComponent<RectTransform>().anchoredPosition = new Vector2(i % columns * cellSize.x, -(i / columns) * cellSize.y);
            icons.Add(icon);
        }
        // Returns the kept list that GetIconList also gives; each call appends to it.
        return icons;
    }

    public List<GameObject> GetIconList()
    {
        return icons;
    }
}
