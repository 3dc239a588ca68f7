/*
 * Completes mission missionId only when the left and right flash times each exceed their own
 * threshold, then deactivates itself. As in DoubleFlashDetect, on level 1 it then starts the
 * Level1Tip3 tip if that node exists and is not yet used.
 */
using UnityEngine;

public class FlashLightDetect : EasyPrefabExData
{
    public float leftKeepTime = 1;
    public float rightKeepTime = 1;
    public int missionId = 2;
    // Use this for initialization
    void Start()
    {
       
    }

    public override void GetExData()
    {
        base.GetExData();
        RegisterValue<float>(leftKeepTime, "leftKeepTime");
        RegisterValue<float>(rightKeepTime, "rightKeepTime");
        RegisterValue<int>(missionId, "missionId");
    }
    // Update is called once per frame
    void Update()
    {

		// Both sides are required: a left flash alone does not count, however long it lasts.
		if (CarParkGameRule.single.ingameMission.openLeftFlashTime > leftKeepTime &&
			CarParkGameRule.single.ingameMission.openRightFlashTime > rightKeepTime)
        {
            CarParkGameRule.single.CompleteInGameMission(missionId);
            gameObject.SetActive(false);




            if (Main.Sington().GetUserData().nowlevel == 1 && GameObject.Find("(Level1Tip3)") && !GameObject.Find("(Level1Tip3)").GetComponent<TipNode>().used)
            {
                GameObject.Find("(Level1Tip3)").GetComponent<TipNode>().MissionStart();
            }
        }
    }
}
