/*
 * A mission node that does nothing of its own: starting it completes it at once, so the mission
 * chain passes straight through it.
 */
using UnityEngine;

public class NoUseNode : MissionNode
{

    public override void MissionInit()
    {
        base.MissionInit();
    }

    public override void MissionStart()
    {
        base.MissionStart();
        MissionComplete();
    }


    public override void MissionComplete()
    {
        base.MissionComplete();
    }
}
