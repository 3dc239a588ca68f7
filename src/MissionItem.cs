/*
 * Base mission whose state shows in the object's name. MissionInit sets the plain name,
 * MissionStart marks it running unless it is waiting, and MissionComplete marks it done and starts
 * a wait. Update counts the wait down and then calls MissionReset, which runs MissionInit again so
 * the mission can start over.
 */
using UnityEngine;
using System.Collections.Generic;

public class MissionItem : EasyPrefabExData
{

    public string nodeName = string.Empty;

    public int ID;


    public bool isActive;

    public bool isComplete;

    public bool isWait;

    public float waitResetTime = 10;

    public float realWaitResetTime;

    //initial state
    public virtual void MissionInit()
    {
        name = nodeName;
    }

    //interactive state
    public virtual void MissionStart()
    {
        // A start during the wait is ignored, so a trigger cannot restart a mission until it has
        // reset.
        if (!isWait)
        {
            isActive = true;
            name = nodeName + "--Running";
        }

    }

    //complete state
    public virtual void MissionComplete()
    {
        name = nodeName + "--Done";
        isActive = false;
        isComplete = true;


        //空闲
        SetWait();
    }

    public override void GetExData()
    {
        base.GetExData();

        // nodeName is taken from the object's current name when extra data is gathered, and each
        // state suffix is added to it.
        nodeName = gameObject.name;
        RegisterValue(nodeName, "nodeName");


        RegisterValue(waitResetTime, "waitResetTime");
    }

    public override void SetExData(List<EasyPrefabsStringData> list)
    {
        base.SetExData(list);
    }

    public void Start()
    {
        MissionInit();
    }

    public virtual void HideMission()
    {
        
    }

    public virtual void ShowMission()
    {

    }


    public void Update()
    {
        if(isWait){
            // The timer runs until it drops below zero, so with waitResetTime 10 the reset comes
            // on the first frame after about 10 seconds.
            if(realWaitResetTime >= 0){
                realWaitResetTime -= Time.deltaTime;
            }else{
                isWait = false;
                MissionReset();
            }
        }
    }

    public GameObject CopyObj(GameObject _obj, Transform _parent)
    {
        GameObject copy = Instantiate(_obj) as GameObject;
        copy.transform.SetParent(_parent);
        copy.SetActive(true);
        copy.transform.localScale = UnityEngine.Vector3.one;
        copy.transform.localPosition = UnityEngine.Vector3.zero;
        copy.transform.localEulerAngles = UnityEngine.Vector3.zero;
        return copy;
    }

    public virtual void MissionReset(){
        name = nodeName;
        MissionInit();
    }

    public virtual void SetWait(){
        name = nodeName + "--Wait";
        realWaitResetTime = waitResetTime;
        isWait = true;
    }

}
