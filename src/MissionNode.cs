/*
 * Drives a tree of mission steps built from the Unity transform hierarchy, where each node is a
 * MissionNode on a child object. MissionStart marks a node active and starts either all of its
 * child nodes or only its first child. MissionComplete can complete the parent node, start a
 * sibling through MissionJump, and fire a one-shot callback. GetExData and SetExData save and
 * restore node settings through the base class's name/value list.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 任务点<会扩展成树形逻辑>
/// </summary>
public class MissionNode : EasyPrefabExData
{
    public string nodeName = string.Empty;//节点名称
    [Header("是否为父节点")]
    public bool isParent = false;//是否为父节点
    [Header("是否为并行")]
    public bool isParallel = false;//执行子节点的方式,为是的时候并行时即同时执行
    [Header("是否自动完成")]
    public bool isAutoComplete = false;//是否自动完成
    [Header("完成时完成父节点")]
    public bool isCompleteParent = false;//完成时,完成父节点
    public bool useJump = true;//完成节点时是否执行跳跃到下一节点
    public bool isActive = false;//仅仅为跟踪当前状态
    public JumpType jumpType = JumpType.NEXT;//节点完成时的跳转类型
    public int JumpTo = 0;//当节点类型为跳转指定节点时的指定参数
    public enum JumpType//跳转类型
    {
        NEXT, BACK, JUMP
    }

    /// <summary>
    /// Callback run at the end of MissionComplete and then cleared, so one assignment fires at most
    /// once.
    /// </summary>
    public System.Action overEvent = null;
    // Use this for initialization
    void Start()
    {
        MissionInit();
    }

    public override void GetExData()
    {
        base.GetExData();
        this.RegisterValue(jumpType, "jumpType");
        this.RegisterValue(JumpTo, "JumpTo");
        this.RegisterValue(isParent, "isParent");
        this.RegisterValue(isParallel, "isParallel");
        this.RegisterValue(isAutoComplete, "isAutoComplete");
        this.RegisterValue(isCompleteParent, "isCompleteParent");
        // The node name is refreshed from the GameObject name so that the saved value matches the
        // object in the scene.
        nodeName = gameObject.name;
        this.RegisterValue(nodeName, "nodeName");
        this.RegisterValue(useJump, "useJump");
    }

    public override void SetExData(List<EasyPrefabsStringData> list)
    {
        base.SetExData(list);

        // Restores the object name from the saved "nodeName" entry. The names must match exactly.
        for (int a = 0; a < list.Count; a++)
        {
            if (list[a].Name == "nodeName")
            {
                gameObject.name = list[a].value;
            }
        }

        // Maps the saved enum text back to a JumpType, so "BACK" gives JumpType.BACK. Text that
        // matches no member leaves jumpType unchanged.
        for (int a = 0; a < list.Count; a++)
        {
            if (list[a].Name == "jumpType")
            {
                if (list[a].value == JumpType.BACK.ToString())
                {
                    jumpType = JumpType.BACK;
                }
                if (list[a].value == JumpType.JUMP.ToString())
                {
                    jumpType = JumpType.JUMP;
                }
                if (list[a].value == JumpType.NEXT.ToString())
                {
                    jumpType = JumpType.NEXT;
                }
            }
        }
    }
    /// <summary>
    /// 初始化
    /// </summary>
    public virtual void MissionInit()
    {
        // Renames the GameObject to nodeName, which clears any status suffix left by an earlier
        // run.
        name = nodeName;
    }
    /// <summary>
    /// 开始执行
    /// </summary>
    public virtual void MissionStart()
    {
        isActive = true;
        // The status suffix is shown only in the object name. isActive holds the same state for
        // code.
        name = nodeName + "--Running...";

        if (isParent)
        {
            // In parallel mode every child that has a MissionNode starts. Children without one are
            // skipped.
            if (isParallel)//开启方式
            {
                //并行开启子节点
                for (int a = 0; a < transform.childCount; a++)
                {
                    Transform tr = transform.GetChild(a);
                    if (tr.GetComponent<MissionNode>() != null)
                    {
                        tr.GetComponent<MissionNode>().MissionStart();
                    }
                }
            }
            else
            {
                // In sequential mode only child 0 starts here. Later children start only if each
                // finished child's NEXT jump chains to the next one.
                if (transform.childCount > 0)
                {
                    //开启子节点
                    Transform tr = transform.GetChild(0);
                    if (tr.GetComponent<MissionNode>() != null)
                    {
                        tr.GetComponent<MissionNode>().MissionStart();
                    }
                }
            }
        }

        // Auto-complete runs after the children have been started. A parallel parent therefore
        // launches its children and then finishes at once.
        if (isAutoComplete)//完成任务
        {
            MissionComplete();
        }
    }
    /// <summary>
    /// 该任务完成
    /// </summary>
    public virtual void MissionComplete()
    {
        name = nodeName + "--Done";
        isActive = false;
        // The parent completes before this node jumps or fires overEvent. The parent's own jump
        // and callback therefore run first.
        if (isCompleteParent)
        {
            //完成父节点
            if (transform.parent != null && transform.parent.GetComponent<MissionNode>() != null)//完成父节点
            {
                transform.parent.GetComponent<MissionNode>().MissionComplete();
            }
        }

        if (useJump)
        {
            MissionJump();
        }

        if (overEvent != null)
        {
            overEvent();
            overEvent = null;
        }
    }
    /// <summary>
    /// 根据类型<否则跳转下一个>节点
    /// </summary>
    public void MissionJump()
    {
        // Targets are siblings under the same parent. With 4 siblings, NEXT from index 2 starts
        // index 3; from index 3 nothing starts and the chain stops. A node with no parent has none.
        if (transform.parent == null)
        {
            return;
        }
        if (jumpType == JumpType.NEXT)
        {
            //如果是跳转至下个节点
            if (transform.parent.childCount > transform.GetSiblingIndex() + 1)
            {
                Transform tr = transform.parent.GetChild(transform.GetSiblingIndex() + 1);
                if (tr.GetComponent<MissionNode>() != null)
                {
                    tr.GetComponent<MissionNode>().MissionStart();
                }
            }
        }

        if (jumpType == JumpType.BACK)
        {
            //如果是跳转至上个节点
            if (transform.GetSiblingIndex() > 0)
            {
                Transform tr = transform.parent.GetChild(transform.GetSiblingIndex() - 1);
                if (tr.GetComponent<MissionNode>() != null)
                {
                    tr.GetComponent<MissionNode>().MissionStart();
                }
            }
        }

        // JumpTo is a sibling index under the same parent. An index at or past childCount starts
        // nothing, and JumpTo equal to this node's own index restarts this node.
        if (jumpType == JumpType.JUMP)
        {
            //如果是指定特定节点,括号内为index为跳转的节点
            if (transform.parent.childCount > JumpTo)
            {
                Transform tr = transform.parent.GetChild(JumpTo);
                if (tr.GetComponent<MissionNode>() != null)
                {
                    tr.GetComponent<MissionNode>().MissionStart();
                }
            }
        }
    }
}
