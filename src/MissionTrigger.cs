/*
 * Starts its mission when an object on the given layer enters this trigger, and hides it
 * delayInvokeTime seconds after that object leaves. Entries during the first three seconds are
 * ignored.
 */
using UnityEngine;

public class MissionTrigger : MonoBehaviour
{

    public MissionItem targetMissionItem;

    public bool isPlayerIn = false;

    public float delayInvokeTime = 10f;

    public string layer = "CarCreatTrigger";

    private float delayStartTime = 3f;

    void OnTriggerEnter(Collider other)
    {
        if(delayStartTime >= 0){
            return;
        }
        if (other.gameObject.layer == LayerMask.NameToLayer(layer))
        {
            CancelInvoke("DelayHideMission");
            isPlayerIn = true;
            StartMission();

        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.layer == LayerMask.NameToLayer(layer))
        {

            isPlayerIn = false;
            HideMission();

        }
    }

    public void Update()
    {   
        if(delayStartTime >= 0){
            delayStartTime -= Time.deltaTime;
        }
    }

    public void StartMission()
    {
        targetMissionItem.MissionStart();
    }

    public void HideMission(){
        CancelInvoke("DelayHideMission");
        Invoke("DelayHideMission",delayInvokeTime);
    }

    private void  DelayHideMission(){
        // A re-entry before the delay cancels the pending call, and this check also skips the hide
        // while the player is inside.
        if(!isPlayerIn){
            targetMissionItem.HideMission();
        }
    }
}
