/*
 * Completes mission missionId once ingameMission.maxSpeedKeepTime exceeds keepTime, and
 * deactivates itself so the completion happens only once.
 */
using UnityEngine;

public class KeepMaxSpeedDetect : EasyPrefabExData
{
    public float keepTime = 5;
    public int missionId = 2;
    // Use this for initialization
    void Start()
    {
       
    }

    public override void GetExData()
    {
        base.GetExData();
        RegisterValue<float>(keepTime, "keepTime");
        RegisterValue<int>(missionId, "missionId");
    }
    // Update is called once per frame
    void Update()
    {

        if (CarParkGameRule.single.ingameMission.maxSpeedKeepTime > keepTime)
        {
            CarParkGameRule.single.CompleteInGameMission(missionId);
            gameObject.SetActive(false);
        }
    }
}
