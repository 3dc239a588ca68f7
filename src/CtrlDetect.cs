/*
 * Completes mission missionId once any enabled control mode (gravity, wheel or arrow) has been
 * kept longer than keepTime, as tracked by the ingameMission counters. wheelCtrl is on by default.
 * Each flag is checked on its own, so when several are enabled, whichever counter passes keepTime
 * first completes the mission.
 */
using UnityEngine;

public class CtrlDetect : EasyPrefabExData
{
    public bool arrowCtrl;
    public bool gravityCtrl;
    public bool wheelCtrl = true;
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
        RegisterValue<bool>(arrowCtrl, "arrowCtrl");
        RegisterValue<bool>(wheelCtrl, "wheelCtrl");
        RegisterValue<bool>(gravityCtrl, "gravityCtrl");
    }


    // Update is called once per frame
    void Update()
    {
        // The three checks run in sequence, and deactivating the object does not stop the rest of
        // this Update call.
        if (gravityCtrl && CarParkGameRule.single.ingameMission.gravityCtrlKeepTime > keepTime)
        {
            CarParkGameRule.single.CompleteInGameMission(missionId);
            gameObject.SetActive(false);
        }

        if (wheelCtrl && CarParkGameRule.single.ingameMission.wheelCtrlKeepTime > keepTime)
        {
            CarParkGameRule.single.CompleteInGameMission(missionId);
            gameObject.SetActive(false);
        }
        if (arrowCtrl && CarParkGameRule.single.ingameMission.arrowCtrlKeeptime > keepTime)
        {
            CarParkGameRule.single.CompleteInGameMission(missionId);
            gameObject.SetActive(false);
        }
    }
}
