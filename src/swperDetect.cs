/*
 * Completes mission missionId once ingameMission.swperKeepTime strictly exceeds keepTime, then
 * deactivates itself so the completion fires only once.
 */
using UnityEngine;

public class swperDetect : EasyPrefabExData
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

        if (CarParkGameRule.single.ingameMission.swperKeepTime > keepTime)
        {
            CarParkGameRule.single.CompleteInGameMission(missionId);
            gameObject.SetActive(false);
        }
    }
}
