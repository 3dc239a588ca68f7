/*
 * Places free-mode course nodes for a truck course. Start schedules a sort of positions around the
 * user car after 2 seconds, then adds a node after 4 seconds. About 80% of added nodes are plain
 * checkpoints. The rest alternate between a random car body and a park area.
 */
using UnityEngine;
using System;

public class FreeModeNodeManage_Truck : FreeModeNodeManage
{
    public GameObject checkPointPrefab;
    public GameObject[] carBodyPrefab;
    public GameObject parkAreaPrefab;
    /// <summary>
    /// Flips on each special node, so special nodes alternate car body, park area, car body,
    /// starting with a car body.
    /// </summary>
    private bool isCarBody = true;
	// Use this for initialization
	void Start () 
    {
        Init();
	}

    public override void Init()
    {
        Invoke("SortPosition", 2.0f);
        Invoke("AddCheckPoint", 4.0f);
    }

    public void SortPosition()
    {
        SortPositions(CarParkGameRule.single.userCar.transform.position);
    }

    [ContextMenu("AddCheckPoint")]
    public override void AddCheckPoint()
    {
        // The integer Range excludes 100, so 0 to 19 is 20 of 100 values, a 20% chance of a
        // special node.
        if (UnityEngine.Random.Range(0, 100) < 20)
        {
            if (isCarBody)
            {
                AddNode(carBodyPrefab[UnityEngine.Random.Range(0, carBodyPrefab.Length)]);
                isCarBody = false;
            }
            else
            {
                AddNode(parkAreaPrefab);
                isCarBody = true;
            }
        }
        else
        {
            AddNode(checkPointPrefab);
        }
        
    }
}
