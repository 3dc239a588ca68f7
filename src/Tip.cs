/*
 * Sets TimeManager.scale to 0 on Start. After a one-second delay, a left click destroys the tip
 * and sets the scale back to 1.
 */
using UnityEngine;
using DG.Tweening;

public class Tip : MonoBehaviour {

	void Start () 
	{
        DOVirtual.DelayedCall(1, ReadOver);
        TimeManager.scale = 0;
	}

    public bool readOver;

    void ReadOver() 
    {
        readOver = true;
    }
	
	void Update () 
	{
        if (readOver)
        {
            if (Input.GetMouseButtonDown(0))
            {
                Destroy(gameObject);
                TimeManager.scale = 1;
            }
        }
	}
}
