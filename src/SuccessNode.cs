/*
 * Final mission node: starting it posts the MissionComplete notification, while init and
 * completion only defer to the base class.
 */
using UnityEngine;

public class SuccessNode : MissionNode
{



    public override void MissionInit()
    {
        base.MissionInit();
    }

    public override void MissionStart()
    {
        base.MissionStart();
        NotificationCenter.DefaultCenter.PostNotification(this, "MissionComplete");
    }


    public override void MissionComplete()
    {
        base.MissionComplete();
    }
}
