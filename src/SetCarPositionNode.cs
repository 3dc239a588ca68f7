/*
 * Mission node that teleports the player car to this node's pose. It starts itself in Start, waits
 * 0.1 seconds and moves the car with physics frozen, then turns physics back on 0.1 seconds later.
 */
using UnityEngine;

public class SetCarPositionNode : MissionNode 
{

    public GameObject view;
    void Start()
    {
        MissionInit();
        MissionStart();

    }

    public override void MissionInit()
    {
        view.SetActive(false);
        base.MissionInit();
    }

    public override void MissionStart()
    {
        base.MissionStart();

        Invoke("SetCarPosition", 0.1f);
    }


    void SetCarPosition()
    {
       Transform userCar = FindObjectOfType<CarParkGameRule>().userCar.transform;
        userCar.GetComponent<Rigidbody>().isKinematic = true;
        userCar.position = transform.position;
        userCar.eulerAngles = transform.eulerAngles;
        // Translate works in the car's local space here, lifting it one unit along its own up axis
        // above the spot.
        userCar.transform.Translate(0, 1f, 0);
        CarParkGameRule.single.trafficSystem.FreashPoint(transform.position, transform.eulerAngles);
		Invoke("CarSetPoint", 0.1f);
		userCar.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
		// The node completes before CarSetPoint runs, so the car is still kinematic at that
		// moment.
		MissionComplete();
    }

    void CarSetPoint()
    {
		
        FindObjectOfType<CarParkGameRule>().userCar.GetComponent<Rigidbody>().isKinematic = false;
        CarParkGameRule.single.userCar.GetComponent<PartyBus>().freshCollider();

    }

    public override void MissionComplete()
    {
        base.MissionComplete();
    }
}
