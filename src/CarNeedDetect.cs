/*
 * Checks two seconds after Start whether the current car meets every enabled requirement (car
 * name, paint, wheel, level 5) and completes mission missionId if it does. The check runs a single
 * time. An unmet requirement just leaves the mission incomplete, and with every need flag false
 * the mission completes unconditionally.
 */
using System;
using UnityEngine;

public class CarNeedDetect : EasyPrefabExData
{
    public bool needCar;
    public string CarName = string.Empty;
    public bool needPaint;
    public int paintId = 1;
    public bool needWheel;
    public int wheelId = 1;
    public bool needFullLevel;
    public int missionId = 2;
    // Use this for initialization
    void Start()
    {
		// Calls Detect by name, once, two seconds from now.
		Invoke ("Detect", 2);
    }

	void Detect()
	{
		GameDataEditor.GDECarData carData;
		Main.Sington().GetGameDate().TryGetCustom(Main.Sington().GetUserData().nowcar, out carData);

		bool allMet = true;

		if (needCar && Main.Sington().GetUserData().nowcar != CarName)
		{
			allMet = false;
		}

		// The key match is a substring test: with paintId 3, any paint key containing Paint3
		// passes.
		if (needPaint && !carData.nowpaint.Key.Contains("Paint" + paintId.ToString()))
		{
			allMet = false;
		}

		if (needWheel && !carData.nowwheel.Key.Contains("Wheel" + wheelId.ToString()))
		{
			allMet = false;
		}

		// Full level means nowLevel is exactly 5.
		if (needFullLevel && carData.nowLevel != 5)
		{
			allMet = false;
		}

		if (allMet)
		{
			CarParkGameRule.single.CompleteInGameMission(missionId);
		}
	}

    public override void GetExData()
    {
        base.GetExData();
        RegisterValue<bool>(needCar, "needCar");
        RegisterValue<string>(CarName, "CarName");
        RegisterValue<bool>(needPaint, "needPaint");
        RegisterValue<int>(paintId, "paintId");
        RegisterValue<bool>(needWheel, "needWheel");
        RegisterValue<int>(wheelId, "wheelId");
        RegisterValue<bool>(needFullLevel, "needFullLevel");
        RegisterValue<int>(missionId, "missionId");
    }



}
