using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The follow camera. It stands at the current view's offset from its target, in the target's
/// space, and looks at the view's look point. The back views turn about the target's up by
/// CarBackCameraDeal.angle while that script on this object has useAngel set.
/// </summary>
public class SmoothFollow : MonoBehaviour
{
    [System.Serializable]
    public class FollowData
    {
        public string name;
        public bool useShake;
        // The camera's place and the point it looks at, both in the target's space.
        public Vector3 offset = new Vector3(0, 4, -10);
        public Vector3 lookAt = new Vector3(0, 1, 0);
    }

    public Transform target;
    public float damping = 5;
    public List<FollowData> followDatas = new List<FollowData>
    {
        new FollowData { name = "CarBack" },
        new FollowData { name = "CarBack2", offset = new Vector3(0, 6, -18) },
        new FollowData { name = "FristCamera", offset = new Vector3(0, 2.5f, 2), lookAt = new Vector3(0, 2, 20) },
        new FollowData { name = "AICamera", offset = new Vector3(12, 9, -6) },
    };
    public FollowData nowFollowData;

    bool snap;
    string fadeCameraName;

    void Awake()
    {
        nowFollowData = followDatas[0];
    }

    /// <summary>
    /// An unknown name keeps the current view. Immediately jumps there on the next frame instead
    /// of gliding.
    /// </summary>
    public void ChangeCameraByName(string cameraName, bool immediately)
    {
        FollowData data = followDatas.Find(d => d.name == cameraName);
        if (data != null)
        {
            nowFollowData = data;
            snap = immediately;
        }
    }

    /// <summary>
    /// The view changes while the screen is black.
    /// </summary>
    public void ChangeCameraByNameWithFade(string cameraName, float fadeTime, float delay)
    {
        fadeCameraName = cameraName;
        FadeEffect.DoFade(fadeTime, gameObject, "ChangeCameraUnderFade", delay);
    }

    void ChangeCameraUnderFade()
    {
        ChangeCameraByName(fadeCameraName, true);
    }

    void LateUpdate()
    {
        if (target == null)
        {
            return;
        }
        Quaternion turn = target.rotation;
        CarBackCameraDeal deal = GetComponent<CarBackCameraDeal>();
        if (deal != null && deal.useAngel && nowFollowData.name.StartsWith("CarBack"))
        {
            turn = turn * Quaternion.Euler(0, deal.angle, 0);
        }
        Vector3 wanted = target.position + turn * nowFollowData.offset;
        if (nowFollowData.useShake)
        {
            wanted += new Vector3(Random.Range(-0.05f, 0.05f), Random.Range(-0.05f, 0.05f), 0);
        }
        transform.position = snap ? wanted : Vector3.Lerp(transform.position, wanted, damping * Time.deltaTime);
        transform.LookAt(target.position + turn * nowFollowData.lookAt);
        snap = false;
    }
}
