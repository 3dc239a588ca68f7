/*
 * A checkpoint mission node. Its view is hidden at init and shown on start, with the node listed
 * as a main or other target. The node completes when ParkCube enters its trigger while the node is
 * active, and it first passes the collider to the optional reward. Recolouring for other targets
 * runs 0.1 s after Awake.
 */
using UnityEngine;

public class GuidePointNode : MissionNode {
	public GameObject view;

	public bool isOther;

	public GuideNodeReward guideNodeReward;

	void Awake()
	{
		Invoke("FreashColor" , 0.1f);
	}
	void FreashColor()
	{
		if(isOther)
		{
			view.GetComponent<MiniMapPoint>().uiColor = Color.red;
			// Reading Renderer.material gives this renderer its own material instance, so other
			// markers that share the material keep their colour.
			view.GetComponent<Renderer>().material.SetColor("_Color" , Color.red);
		}
	}
	public override void GetExData()
	{
		base.GetExData();

		RegisterValue(isOther, "isOther");
	}

	public override void MissionInit()
	{
		base.MissionInit();
		view.SetActive(false);

	}

	public override void MissionStart()
	{
		Debug.Log("MissionStart=========");
		base.MissionStart();
		view.SetActive(true);

		if (isOther)
		{
			CarParkGameRule.single.ingameMission.othertarget.Add(this.transform);
		}
		else
		{
			CarParkGameRule.single.ingameMission.mainTarget.Add(this.transform);
		}

	}

	public override void MissionComplete()
	{
		view.SetActive(false);
		base.MissionComplete();

		if (isOther)
		{
			CarParkGameRule.single.ingameMission.othertarget.Remove(this.transform);
		}
		else
		{
			CarParkGameRule.single.ingameMission.mainTarget.Remove(this.transform);
		}

	}


	void OnTriggerEnter(Collider other)
	{
		// Contacts while the node is inactive are ignored, so the reward and completion happen
		// only during a running mission.
		if (isActive && other.gameObject.name == "ParkCube")
		{
			if(guideNodeReward != null)
			{
				guideNodeReward.BusEnter(other);
			}

			MissionComplete();
		}
	}
}
