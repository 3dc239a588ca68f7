/*
 * Mission node that pairs a park area with a ForkliftAI NPC. MissionStart activates the NPC and
 * the park area, listens for the setAiCarStart notification and registers this transform as a main
 * or other target. setAiCarStart takes control from the player and hands FadeEffect.DoFade the
 * name aiStart, the method that starts the NPC's AI. MissionComplete gives control back, attaches
 * the NPC's random item to ItemPosition and removes the target.
 */
using UnityEngine;

public class ParkCarOnItemNode : MissionNode
{
    public ForkliftAI Npc;
    public GameObject parkArea;
    public bool isOther;
    void Awake()
    {
         Invoke("FreashColor", 0.1f);
    }

	void Start () {
	
	}

    void Update() { }

    public override void MissionInit()
    {
        base.MissionInit();
       
    }

    void FreashColor()
    {
        if (isOther)
        {
            parkArea.GetComponent<MiniMapPoint>().uiColor = Color.red;
        }
    }
    public override void GetExData()
    {
        base.GetExData();
        RegisterValue<bool>(isOther, "isOther");
    }

    public override void MissionStart()
    {
        base.MissionStart();
        Npc.gameObject.SetActive(true);
        NotificationCenter.DefaultCenter.AddObserver(this, "setAiCarStart");
        parkArea.gameObject.SetActive(true);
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
        CarParkGameRule.single.userCar.canControl = true;
        FixItem();
        if (isOther)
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

    public void setAiCarStart()
    {
        CarParkGameRule.single.userCar.canControl = false;
        // aiStart is named here as a string, so renaming that method breaks this link.
        FadeEffect.DoFade(0.5f, gameObject, "aiStart",0.5f);
    }

    public void FixItem()
    {

            Npc.randomItem.transform.parent = GameObject.Find("ItemPosition").transform;
            // After reparenting, the item is reset to the anchor's origin with zero rotation.
            Npc.randomItem.transform.localPosition = Vector3.zero;

            Npc.randomItem.transform.localRotation = Quaternion.Euler(Vector3.zero);
      


    }

    public void aiStart()
    {
        Npc.initStartAI();
    }

}
