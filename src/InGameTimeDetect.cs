/*
 * Fails mission missionId once the game time drops more than maxTime below its value at Start.
 */
using UnityEngine;

public class InGameTimeDetect : EasyPrefabExData
{
	public int maxTime = 1;
	public int missionId = 2;
	// Use this for initialization
	void Start()
	{
		CarParkGameRule.single.ingameMission.OpenStar(missionId);
		CarParkGameRule.single.ingameMission.FreashStars();
		// Turns maxTime from an allowance into an absolute threshold, truncated to int. For
		// example, time 120 and maxTime 30 give 90, and Update fails the mission once time is
		// below 90.
		maxTime = (int)(CarParkGameRule.single.time - maxTime);
	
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

		if (CarParkGameRule.single.time < maxTime)
		{
			CarParkGameRule.single.FailInGameMission(missionId);
			gameObject.SetActive(false);
		}

	}
}
