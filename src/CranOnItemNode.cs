/*
 * While running, this mission node shows its park area and lists its transform as a main or other
 * target in InGameMission. On completion it leaves that list, hides the area and then runs the
 * base completion.
 */
using UnityEngine;

public class CranOnItemNode : MissionNode {
	public GameObject parkArea;

	public bool isOther;

	// Use this for initialization
	void Start()
	{

	}

	void Awake()
	{
		Invoke("FreashColor" , 0.1f);
	}
	void FreashColor()
	{
		if(isOther)
		{
			// Other targets show red on the minimap, while main ones keep the point's own colour.
			parkArea.GetComponent<MiniMapPoint>().uiColor = Color.red;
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
	}

	public override void MissionStart()
	{
		base.MissionStart();
		parkArea.gameObject.SetActive(true);

		if(isOther)
		{
			// The list chosen here matches the one MissionComplete removes from, because both
			// branch on the same isOther flag.
			CarParkGameRule.single.ingameMission.othertarget.Add(this.transform);
		}
		else
		{
			CarParkGameRule.single.ingameMission.mainTarget.Add(this.transform);
		}
		
	}

	public override void MissionComplete()
	{
		if(isOther)
		{
			CarParkGameRule.single.ingameMission.othertarget.Remove(this.transform);
		}
		else
		{
			CarParkGameRule.single.ingameMission.mainTarget.Remove(this.transform);
		}
		
		parkArea.SetActive(false);
		base.MissionComplete();
	}
}
