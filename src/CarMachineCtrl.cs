using UnityEngine;

/// <summary>
/// On the player's car: the first-person view (cab shown, body hidden) and the driving counters
/// of the level's InGameMission that come from the car: speed in km/h, metres driven, seconds at
/// top speed, and hits. Only ground movement counts, and none while the car is kinematic (placed
/// by the game), so a respawn is not driving.
/// </summary>
public class CarMachineCtrl : MonoBehaviour
{
    public GameObject cab;
    public GameObject body;

    Vector3 lastPosition;

    void Start()
    {
        lastPosition = transform.position;
    }

    public void SetFristCamera()
    {
        cab.SetActive(true);
        body.SetActive(false);
    }

    public void SetNoFristCamera()
    {
        cab.SetActive(false);
        body.SetActive(true);
    }

    void Update()
    {
        // Nothing moves while the game is paused.
        if (Time.deltaTime <= 0)
        {
            return;
        }
        Vector3 move = transform.position - lastPosition;
        move.y = 0;
        lastPosition = transform.position;
        float distance = GetComponent<Rigidbody>().isKinematic ? 0 : move.magnitude;

        InGameMission mission = CarParkGameRule.single.ingameMission;
        mission.nowCarspeed = distance / Time.deltaTime * 3.6f;
        mission.totalRunDistance += distance;
        if (mission.nowCarspeed >= GetComponent<RCCCarControllerV2>().maxspeed)
        {
            mission.maxSpeedKeepTime += Time.deltaTime;
        }
    }

    void OnCollisionEnter(Collision collision)
    {
        InGameMission mission = CarParkGameRule.single.ingameMission;
        mission.AddHit();
        if (collision.gameObject.layer == LayerMask.NameToLayer("NpcCar"))
        {
            mission.AddNpcHit();
        }
    }
}
