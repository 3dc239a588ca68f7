/*
 * Completes mission missionId once doubleFlashKeepTime exceeds keepTime, then deactivates itself.
 * On level 1 it also starts the Level1Tip3 tip node, but only if that node exists and has not been
 * used yet.
 */
using UnityEngine;

public class DoubleFlashDetect : EasyPrefabExData
{
    public float keepTime = 1;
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

        if (CarParkGameRule.single.ingameMission.doubleFlashKeepTime > keepTime)
        {
            CarParkGameRule.single.CompleteInGameMission(missionId);
            gameObject.SetActive(false);

            // used is set in TipNode.MissionComplete, so a tip that has already been dismissed is
            // not started again.
            if (Main.Sington().GetUserData().nowlevel==1 && GameObject.Find("(Level1Tip3)") && !GameObject.Find("(Level1Tip3)").GetComponent<TipNode>().used)
            {
                     GameObject.Find("(Level1Tip3)").GetComponent<TipNode>().MissionStart();
             }
        }
    }
}
