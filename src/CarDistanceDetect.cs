/*
 * Completes in-game mission missionId once the run distance tracked in
 * CarParkGameRule.single.ingameMission passes distance, then deactivates itself so the completion
 * fires only once.
 */
using UnityEngine;

public class CarDistanceDetect : EasyPrefabExData
{
    public float distance = 100;
    public int missionId = 2;
    // Use this for initialization
    void Start()
    {

    }

    public override void GetExData()
    {
        base.GetExData();
        RegisterValue<float>(distance, "distance");
        RegisterValue<int>(missionId, "missionId");
    }

    // Update is called once per frame
    void Update()
    {

        // The test is strict: with distance 100, a total of exactly 100 does not complete the
        // mission.
        if(CarParkGameRule.single.ingameMission.totalRunDistance>distance)
        {
            CarParkGameRule.single.CompleteInGameMission(missionId);
            gameObject.SetActive(false);
        }

    }
}
