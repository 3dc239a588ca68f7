using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// On a vehicle: its own camera views. They take the place of the follow camera's views of the
/// same names (a new name is added), and the current view moves to the new one of its name.
/// </summary>
public class OverrideLanvozaCamera : MonoBehaviour
{
    public List<SmoothFollow.FollowData> followDatas = new List<SmoothFollow.FollowData>();

    public void OverrideTargetData(SmoothFollow follow)
    {
        for (int i = 0; i < followDatas.Count; i++)
        {
            SmoothFollow.FollowData data = followDatas[i];
            int index = follow.followDatas.FindIndex(d => d.name == data.name);
            if (index >= 0)
            {
                follow.followDatas[index] = data;
            }
            else
            {
                follow.followDatas.Add(data);
            }
            if (follow.nowFollowData.name == data.name)
            {
                follow.nowFollowData = data;
            }
        }
    }
}
