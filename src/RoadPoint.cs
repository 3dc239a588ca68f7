/*
 * Destroys itself in Start. Before that, if next is unset and it touches another RoadPoint, it
 * takes that point's next and destroys the other point.
 */
using UnityEngine;

public class RoadPoint : MonoBehaviour {

    public RoadPoint next;

	void Start () 
	{
        Destroy(gameObject);
	}

    void LoadCar() 
    {
       
    }
	
	void Update () 
	{
        
	}

    void OnDrawGizmos() 
    {
    }

    void OnTriggerEnter(Collider other)
    {
        if (next == null)
        {
            if (other.GetComponent<RoadPoint>())
            {
                next = other.GetComponent<RoadPoint>().next;

                Destroy(other.gameObject);
            }
        }
    }
}
