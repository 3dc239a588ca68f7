/*
 * Mission node that shows a tip object after delayTime and pauses the game through
 * TimeManager.scale. Clicks count only after one more second; the next left click then completes
 * the node. Completion hides the tip, returns it under this node, marks it used and restores scale
 * 1.
 */
using UnityEngine;

public class TipNode : MissionNode
{
    public bool readOver;
    public GameObject tip;
    public bool used;

    public float delayTime = 1;
    public void Awake()
    {
        tip.SetActive(false);
    }
    public override void MissionInit()
    {
        base.MissionInit();
    }

    public override void GetExData()
    {
        base.GetExData();
        RegisterValue<float>(delayTime, "delayTime");
    }

    public override void MissionStart()
    {
        base.MissionStart();
        Invoke("ShowTip", delayTime);
    }

    void ShowTip()
    {
        //transform parent
        tip.transform.parent = transform.root.parent;
        tip.SetActive(true);
        TimeManager.scale = 0;


        // The final true makes this one-second delay ignore Unity's time scale.
        DG.Tweening.DOVirtual.DelayedCall(1, () =>
        {
            readOver = true;
        }, true);
    }

    void Update()
    {

        if (readOver && Input.GetMouseButtonDown(0) && isActive)
        {
            MissionComplete();
        }
    }

    public override void MissionComplete()
    {
        base.MissionComplete();
        tip.SetActive(false);
        used = true;
        tip.transform.parent = transform;
        TimeManager.scale = 1;
    }
}
