/*
 * Mission node for parking in a ParkArea. MissionInit hides the area and gives it an info bar
 * prefab and a completeTime. MissionStart shows the area and adds this transform to the main or
 * other target list. Update then polls the area's succeed flag while the node is active, and
 * completes the node, which removes the target and hides the area again. Nodes marked isOther get
 * a red minimap marker shortly after Awake.
 */
using UnityEngine;

public class ParkCarNode : MissionNode
{

    public ParkArea parckAre;
    public string parkInfoBar;
    public bool eat;
    public bool package;
    public bool gas;
    public bool rest;
    public bool police;
    public bool hosiptal;
    public bool isOther;
    public float keepTime = 1;
    void Awake()
    {
        Invoke("FreashColor", 0.1f);
    }

    void FreashColor()
    {
        if (isOther)
        {
            parckAre.GetComponent<MiniMapPoint>().uiColor = Color.red;
        }
    }

    public override void GetExData()
    {
        base.GetExData();
        RegisterValue<string>(parkInfoBar, "parkInfoBar");
        RegisterValue<bool>(eat,"eat");
        RegisterValue<bool>(package, "package");
        RegisterValue<bool>(gas, "gas");
        RegisterValue<bool>(rest, "rest");
        RegisterValue<bool>(police, "police");
        RegisterValue<bool>(hosiptal, "hosiptal");
        RegisterValue<float>(keepTime, "keepTime");
        RegisterValue<bool>(isOther, "isOther");
    }
    public override void MissionInit()
    {
        base.MissionInit();
        parckAre.gameObject.SetActive(false);
        // These checks do not exclude each other. When several flags are set the last one wins, so
        // hosiptal overrides police, which overrides rest, and so on. With no flag set, parkinfo
        // keeps its current value.
        if(eat)
        {
            parckAre.parkinfo = Resources.Load("LoadBar/EatInfo") as GameObject;
        }
        if (package)
        {
            parckAre.parkinfo = Resources.Load("LoadBar/PackageInfo") as GameObject;
        }
        if (gas)
        {
            parckAre.parkinfo = Resources.Load("LoadBar/GasInfo") as GameObject;
        }
        if (rest)
        {
            parckAre.parkinfo = Resources.Load("LoadBar/RestInfo") as GameObject;
        }
        if (police)
        {
            parckAre.parkinfo = Resources.Load("LoadBar/PoliceInfo") as GameObject;
        }
        if (hosiptal)
        {
            parckAre.parkinfo = Resources.Load("LoadBar/HospitalInfo") as GameObject;
        }
        parckAre.completeTime = keepTime;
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
        // This is polled every frame, and isActive gates it so a succeeded area completes the node
        // only while the node is running.
        if (isActive && parckAre.succeed)
        {
          
            MissionComplete();
        }
    }



    public override void MissionComplete()
    {
        // Removes the transform from the same list MissionStart added it to, chosen again by
        // isOther, so isOther must not change while the node runs.
        if (isOther)
        {
            CarParkGameRule.single.ingameMission.othertarget.Remove(this.transform);
        }
        else
        {
            CarParkGameRule.single.ingameMission.mainTarget.Remove(this.transform);
        }
        parckAre.gameObject.SetActive(false);
        base.MissionComplete();
    }
}
