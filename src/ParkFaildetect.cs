/*
 * Fails mission missionId once the park failure count reaches maxTime, after opening and
 * refreshing the star in Start; with maxTime 1, the first failed park is enough. The object then
 * deactivates so it fails only once.
 */
using UnityEngine;

public class ParkFaildetect : EasyPrefabExData 
{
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
        RegisterValue<int>(missionId, "missionId");
        RegisterValue<int>(maxTime, "maxTime");
    }

    // Update is called once per frame
    void Update()
    {

        if (CarParkGameRule.single.ingameMission.parkFailTimes >= maxTime)
        {
            CarParkGameRule.single.FailInGameMission(missionId);
            gameObject.SetActive(false);
        }
    }
}
