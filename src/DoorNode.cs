/*
 * An instant mission node: when started it either shows the door UI with an opening sound or hides
 * it, then completes in the same call.
 */
using UnityEngine;

public class DoorNode : MissionNode {

	public bool isOpen = true;

	public override void MissionInit()
	{
		base.MissionInit();

	}

	public override void MissionStart()
	{
		base.MissionStart();

		if(isOpen)
		{
			UITween.ShowTween("Door");
			DarkTonic.MasterAudio.MasterAudio.PlaySound("Door_Open");
			
		}
		else
		{
			UITween.HideTween("Door");
		}

		MissionComplete();

	}

	public override void MissionComplete()
	{
		base.MissionComplete();
	}
}
