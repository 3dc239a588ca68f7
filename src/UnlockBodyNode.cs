/*
 * Mission node where the player parks a trailer in a ParkArea and leaves it there. MissionStart
 * shows the area and registers this transform as a main or other target. Update waits for the area
 * to succeed, then detaches the car's trailer and completes, or resets the area if no trailer is
 * attached. In free mode the node is active from Awake with the area shown, records the unlocked
 * trailer in the parent FreeModeLevel and plays the reward animation.
 */
using UnityEngine;
using DarkTonic.MasterAudio;

public class UnlockBodyNode : MissionNode
{
    public ParkArea parckAre;
    public bool isOther;
    public GameObject _connectBody;
    void Awake()
    {
        Invoke("Init", 0.1f);
        if (CarParkGameRule.single.isFreeMode)
        {
            // This marks the node active without MissionStart, so Update can react as soon as the
            // area succeeds.
            isActive = true;
        }
    }
    void Init()
    {
        if (isOther)
        {
            parckAre.GetComponent<MiniMapPoint>().uiColor = Color.red;
        }
    }
    public override void GetExData()
    {
        base.GetExData();
        RegisterValue<bool>(isOther, "isOther");
    }
    public override void MissionInit()
    {
        base.MissionInit();
        if(CarParkGameRule.single.isFreeMode)
        {
            parckAre.gameObject.SetActive(true);
        }
        else
        {
            parckAre.gameObject.SetActive(false);
        }
    }

    public override void MissionStart()
    {
        base.MissionStart();
        parckAre.gameObject.SetActive(true);
        if (isOther)
        {
            CarParkGameRule.single.ingameMission.othertarget.Add(this.transform);
        }
        else
        {
            CarParkGameRule.single.ingameMission.mainTarget.Add(this.transform);
        }
    }

    void Update()
    {
        if (isActive && parckAre.succeed)
        {
            // The parked car is the root of the area's target, and its PartyBus nowConnetBody
            // holds the attached trailer.
            if (parckAre.center.target.transform.root.gameObject.GetComponent<PartyBus>().nowConnetBody != null)
            {
                GameObject trailer = parckAre.center.target.transform.root.gameObject.GetComponent<PartyBus>().nowConnetBody;
                // Kept so MissionComplete can destroy this trailer later, after nowConnetBody has
                // been cleared.
                _connectBody = parckAre.center.target.transform.root.gameObject.GetComponent<PartyBus>().nowConnetBody;
                // Breaking the joint and making the trailer kinematic leaves it fixed in place,
                // and its lights are then switched off.
                trailer.GetComponent<CharacterJoint>().connectedBody = null;
                trailer.GetComponent<Rigidbody>().isKinematic = true;
                parckAre.center.target.transform.root.gameObject.GetComponent<PartyBus>().nowConnetBody.GetComponent<Trailer>().SetBackRunLight(false);
                parckAre.center.target.transform.root.gameObject.GetComponent<PartyBus>().nowConnetBody.GetComponent<Trailer>().SetRightBackLight(false);
                parckAre.center.target.transform.root.gameObject.GetComponent<PartyBus>().nowConnetBody.GetComponent<Trailer>().SetLeftBackLight(false);
                parckAre.center.target.transform.root.gameObject.GetComponent<PartyBus>().nowConnetBody.GetComponent<Trailer>().SetBreakLight(false);

                if (CarParkGameRule.single.isFreeMode)
                {
                    // This must read nowConnetBody before it is cleared two steps below.
                    transform.parent.GetComponent<FreeModeLevel>().hadUnlockItem = parckAre.center.target.transform.root.gameObject.GetComponent<PartyBus>().nowConnetBody;
                }
                parckAre.center.target.transform.root.gameObject.GetComponent<PartyBus>().nowConnetBody = null;

                if (CarParkGameRule.single.isFreeMode)
                {
                    UITween.ShowTween("freeModeReward");

                    GameObject rewardObj = GameObject.Find("FreeModeReward");
                    rewardObj.GetComponent<FreeModeReward>().playAnimation();
                }

            }
            else
            {
                // With no trailer attached, the info bar flashes and success and its time are reset
                // so the player must park again.
                UITween.ShowTween("parkInfo");
                UITween.HideTween("parkInfo");
                parckAre.succeed = false;
                parckAre.time = 0;
                return;
            }

            // In free mode completing the node completes its park area, which asks for the next node.
			MissionComplete();
        }
    }



    public override void MissionComplete()
    {
        // Removes the transform from the list chosen by isOther, matching MissionStart.
        if (isOther)
        {
            CarParkGameRule.single.ingameMission.othertarget.Remove(this.transform);
        }
        else
        {
            CarParkGameRule.single.ingameMission.mainTarget.Remove(this.transform);
        }



        MasterAudio.PlaySound("BodyConnect");
        CarParkGameRule.single.ChangeBackCameraNear();
        parckAre.gameObject.SetActive(false);
        base.MissionComplete();


        // Only under a FreeModeNodeManage_Truck is the trailer destroyed, 9 seconds after
        // completion. _connectBody comes from the Update call that led here.
        if (transform.GetComponentInParent<FreeModeNodeManage_Truck>() != null)
        {
            Destroy(_connectBody.gameObject, 9f);

        }
    }
}
