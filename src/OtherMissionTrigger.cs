/*
 * Switches the game view while the object named ParkCube is inside this trigger: entering calls
 * ChangeToLookOther and leaving calls ChangeToLookMain. In the editor it draws a half-transparent
 * red box the size of its local scale.
 */
using UnityEngine;

public class OtherMissionTrigger : MonoBehaviour {
	void OnTriggerExit(Collider other)
    {
        
        if (other.gameObject.name == "ParkCube")
        {
            CarParkGameRule.single.ChangeToLookMain();
        }
    }

    void OnTriggerEnter(Collider other)
    {
       
        if (other.gameObject.name == "ParkCube")
        {
            CarParkGameRule.single.ChangeToLookOther();
        }

    }

    void OnDrawGizmos()
    {
        Gizmos.color = new Color(1, 0, 0, 0.5f);
        Gizmos.DrawCube(transform.position, transform.localScale);
    }
}
