/*
 * Shows one page dot per page of the selector and marks the current page. Start delays Creat by
 * 0.1 s; Creat destroys any earlier dots, adds maxPage child Images and lays them out. Each Update
 * then gives every dot the unselected sprite, gives the nowPage dot the selected one, and re-runs
 * the layout when freashPositionInRuntime is set.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using System.Collections.Generic;

public class PagePoint1 : MonoBehaviour 
{
    public Sprite choosePoint;
    public Sprite noChoosePoint;
    public float xDistance = 10;
    public float yDistance;
    public Vector2 positionOffset;
    public PageSelect selector;
    public List<Image> points = new List<Image>();

    public bool freashPositionInRuntime;
	void Start () 
	{
        // Clearing the list first means Creat won't destroy objects assigned to points in the
        // Inspector.
        points.Clear();
        Invoke("Creat", 0.1f);
	}

    public void Creat() 
    {
        for (int i = 0; i < points.Count; i++)
        {
            if (points[i] != null)
            {
                Destroy(points[i].gameObject);
            }
        }
        for (int i = 0; i < selector.maxPage; i++)
        {
            GameObject point = new GameObject();
            // The size starts at zero; FreashPoint's SetNativeSize later sizes each dot to its
            // sprite.
            point.AddComponent<Image>().rectTransform.sizeDelta = Vector2.zero;
            point.name = "point" + i;
            point.transform.SetParent(this.transform);
            point.transform.localScale = Vector3.one;
            points.Add(point.GetComponent<Image>());
        }
        FreashPosition();
    }

    private void FreashPosition() 
    {
        for (int i = 0; i < points.Count; i++)
        {
            // Dots step along a line from positionOffset, e.g. xDistance 10 and offset (5, 0)
            // place dot 2 at (25, 2 * yDistance).
            points[i].GetComponent<RectTransform>().anchoredPosition = new Vector2(i * xDistance, i * yDistance) + positionOffset;
        }
    }

    private void FreashPoint() 
    {
        // Does nothing until Creat has made the dots; nowPage must lie in 0..points.Count-1.
        if (points.Count != 0)
        {
            for (int i = 0; i < points.Count; i++)
            {
                points[i].sprite = noChoosePoint;
                points[i].SetNativeSize();
            }
            points[selector.nowPage].sprite = choosePoint;
            points[selector.nowPage].SetNativeSize();
        }
    }

	void Update () 
	{
        if (freashPositionInRuntime)
        {
            FreashPosition();
        }
        FreashPoint();
	}

    
}
