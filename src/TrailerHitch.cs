using UnityEngine;

/// <summary>
/// On a hitch park area: the car that parks there (the area's "ParkOK" message names the car or a
/// part of it) gets the trailer on its "Connect" point, joined to the car's body, and off the node
/// it stood under (a free-mode node is removed once hitched).
/// UnlockBodyNode undoes this.
/// </summary>
public class TrailerHitch : MonoBehaviour
{
    public GameObject trailer;

    void ParkOK(GameObject target)
    {
        PartyBus car = target.transform.root.GetComponent<PartyBus>();
        trailer.transform.parent = null;
        trailer.transform.position = car.transform.FindChild("Connect").position;
        trailer.transform.eulerAngles = car.transform.eulerAngles;
        trailer.GetComponent<CharacterJoint>().connectedBody = car.GetComponent<Rigidbody>();
        trailer.GetComponent<Rigidbody>().isKinematic = false;
        car.nowConnetBody = trailer;
    }
}
