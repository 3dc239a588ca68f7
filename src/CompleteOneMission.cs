/*
 * A mission node that, when started, completes the in-game mission numbered missionIndex and then
 * finishes itself in the same call.
 */
using UnityEngine;




public class CompleteOneMission : MissionNode
{
	[Header("第几个任务")]
	public int missionIndex = 2;

	public override void GetExData()
	{
		base.GetExData();

		RegisterValue(missionIndex, "missionIndex");
	}

	public override void MissionStart()
	{
		base.MissionStart();

		CarParkGameRule.single.CompleteInGameMission(missionIndex);

		MissionComplete();
	}

}
