/*
 * Fails in-game mission missionId once the car has been hit maxTime times, counting either only
 * NPC hits or every hit. Start calls OpenStar and FreashStars for the mission before any check
 * runs. Update then polls the chosen hit counter each frame, and deactivates the object after
 * failing so it fails only once.
 */
using UnityEngine;

public class CarHitDetect : EasyPrefabExData
{
    public bool onlyNpc;
    public int maxTime = 1;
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
        RegisterValue<bool>(onlyNpc, "onlyNpc");
        RegisterValue<int>(missionId, "missionId");
        RegisterValue<int>(maxTime, "maxTime");
    }

    // Update is called once per frame
    void Update()
    {

        if (onlyNpc)
        {
            // The test is inclusive, so with maxTime 1 the first hit fails the mission.
            if (CarParkGameRule.single.ingameMission.npcHitTimes>= maxTime)
            {
                CarParkGameRule.single.FailInGameMission(missionId);
                gameObject.SetActive(false);
            }
        }
        else 
        {
            if (CarParkGameRule.single.ingameMission.totalHitTimes >= maxTime)
            {
                CarParkGameRule.single.FailInGameMission(missionId);
                gameObject.SetActive(false);
            }
        }

    }
}
