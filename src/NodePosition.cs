/*
 * Marks a spot for a mission node, and _position gives its world position.
 */
using UnityEngine;

public class NodePosition : MonoBehaviour {

    public Vector3 _position{
        get{
            return transform.position;
        }
    }
}
