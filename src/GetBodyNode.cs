/*
 * A mission node tied to a ParkArea. When started it shows the area, lists itself as a main or
 * other target, and completes once the area reports success, or at once when autoConnect is set.
 * In free mode it is active from Awake, and on completion it destroys both itself and the area.
 * Removal from the target list happens 0.5 s after completion, in Close.
 */
using UnityEngine;

public class GetBodyNode : MissionNode {
	public ParkArea parkAre;
	public bool autoConnect;
	public bool isOther;
	public bool isHadItem = false;

	void Awake()
	{
		Invoke("Init", 0.1f);

		// CarParkGameRule.single may not be set yet when this Awake runs, so it is looked up here
		// before isFreeMode is read.
		if (CarParkGameRule.single == null)
		{
			CarParkGameRule.single = FindObjectOfType<CarParkGameRule>();
		}

		if(CarParkGameRule.single != null &&CarParkGameRule.single.isFreeMode)
		{
			isActive = true;
		}


	}

	void Init()
	{
		if (isOther)
		{
			parkAre.GetComponent<MiniMapPoint>().uiColor = Color.red;
		}

	}

	public override void GetExData()
	{
		base.GetExData();

		RegisterValue(autoConnect, "autoConnect");
		RegisterValue(isOther, "isOther");
		RegisterValue(isHadItem, "isHadItem");
	}

	public override void MissionInit()
	{
		base.MissionInit();
		parkAre.gameObject.SetActive(false);

	}

	public override void MissionStart()
	{
		Debug.Log("MissionStart==========");
		if(isHadItem)
		{
			// The random item is shown before base.MissionStart runs, and this needs a
			// RandomItemsShow in the scene.
			FindObjectOfType<RandomItemsShow>().showRandomItem();
		}
		base.MissionStart();
		

		parkAre.gameObject.SetActive(true);

		if (isOther)
		{
			CarParkGameRule.single.ingameMission.othertarget.Add(this.transform);
		}
		else
		{
			CarParkGameRule.single.ingameMission.mainTarget.Add(this.transform);
		}
		

		if (autoConnect)
		{
			// autoConnect skips the parking: ParkOK is sent to the area with the user's car, as if
			// it had parked, and the node then completes.
			parkAre.gameObject.SendMessage("ParkOK" , CarParkGameRule.single.userCar.gameObject , SendMessageOptions.DontRequireReceiver);
			parkAre.gameObject.SetActive(false);
			MissionComplete();

		}
	}

	void Update()
	{
		if (isActive)
		{
			// Success is read from the area's flag on every frame while the node is active.
			if(parkAre.succeed)
			{
				parkAre.gameObject.SetActive(false);
				MissionComplete();
			}
		}
	}

	public override void MissionComplete()
	{
		DarkTonic.MasterAudio.MasterAudio.PlaySound("BodyConnect");
		CarParkGameRule.single.ChangeBackCameraFar();
		if (CarParkGameRule.single.isFreeMode)
		{
			Destroy(parkAre.gameObject);
			Destroy(transform.gameObject);
		}
		base.MissionComplete();
		Invoke("Close" , 0.5f);
	}
	 

	void Close()
	{
		if (isOther)
		{
			CarParkGameRule.single.ingameMission.othertarget.Remove(this.transform);
		}
		else
		{
			CarParkGameRule.single.ingameMission.mainTarget.Remove(this.transform);
			CarParkGameRule.single.ingameMission.mainTarget.Remove(this.transform);
			CarParkGameRule.single.ingameMission.mainTarget.Remove(this.transform);
		}

	}
}
