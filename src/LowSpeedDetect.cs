/*
 * Fails mission missionId once the car has spent more than keepTime below lowSpeed, after opening
 * and refreshing the mission's star in Start.
 */
using UnityEngine;

public class LowSpeedDetect : EasyPrefabExData
{
    public float lowSpeed = 5;
    public float keepTime = 10;
    public int missionId = 2;
    // Use this for initialization
    void Start()
    {
        CarParkGameRule.single.ingameMission.OpenStar(missionId);
        CarParkGameRule.single.ingameMission.FreashStars();
    }

    public override void GetExData()
    {
        base.GetExData();
        RegisterValue<int>(missionId, "missionId");
        RegisterValue<float>(lowSpeed, "lowSpeed");
        RegisterValue<float>(keepTime, "keepTime");
    }

    // Update is called once per frame
    void Update()
    {


        if (CarParkGameRule.single.ingameMission.nowCarspeed < lowSpeed)
        {
            // keepTime works as a countdown and is not reset when speed rises, so slow periods add
            // up: with 10, two slow spells of 6 seconds each fail the mission.
            keepTime -= Time.deltaTime;
            if (keepTime < 0)
            {
                CarParkGameRule.single.FailInGameMission(missionId);
                gameObject.SetActive(false);
            }

        }

    }
}
