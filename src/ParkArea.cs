/*
 * Decides when the player's car has parked in this bay. Each frame, while the center trigger holds
 * the car, no side trigger is hit, horizontal speed is under 0.1 and, when needDir is set, the
 * facing is within 45 degrees, time accumulates and a progress bar is shown. Reaching completeTime
 * sets succeed, removes the bar, sends ParkOK and posts ParkCompleteSendMessge once. A side hit or
 * movement resets time to zero, while a bad angle only pauses it.
 */
using UnityEngine;

public class ParkArea : MonoBehaviour {
    public float completeTime = 2;

    //四个角的触发器
    public ParkTriger[] Sides;
    //中心的触发器
    public ParkTriger center;

    //与玩家车的相对角度
    public float angle;

    //时间
    public float time;

    //车位完成度
    public float progress;

    //当前是否停好了
    public bool succeed;

    //倒计时预设
    public GameObject parkinfo;

    public bool needDir;

    public string ParkCompleteSendMessge = "ParkComplete";
    private float targetSpeed;

    public ParkInfo bar;
    void Start()
    {
      
    }

    public void SendParkOK() 
    {
        gameObject.SendMessage("ParkOK", center.target.gameObject,SendMessageOptions.DontRequireReceiver);
    }

	void Update () 
	{
        if (succeed)
        {
            return;
        }
        if (center.hitCount > 0 && !succeed)
        {
            // Speed comes from the Rigidbody on the parent of the object the center trigger hit,
            // with the vertical part dropped, e.g. velocity (0.06, 3, 0.08) gives 0.1, which is
            // not under 0.1, so the car does not count as stopped.
            Vector3 v = center.target.parent.GetComponent<Rigidbody>().velocity;
            v.y = 0;
            targetSpeed = v.magnitude;
            //4个侧面都没有触发器激活，中心触发器被激活
            if (Sides[0].hitCount == 0 && Sides[1].hitCount == 0 && Sides[2].hitCount == 0 && Sides[3].hitCount == 0 && center.hitCount > 0 && targetSpeed < 0.1f)
            {
                //判断角度
                if (needDir)
                {
                    //判断玩家车辆与停车位的前方朝向
                    angle = Vector3.Angle(transform.forward, center.target.forward);
                    if (angle > 45)
                    {
                        return;
                    }
                }

                //显示倒计时，初始化倒计时
                if (bar == null)
                {
                    // The bar prefab is spawned once and reused while the car stays parked.
                    bar = (GameObject.Instantiate(parkinfo) as GameObject).GetComponent<ParkInfo>();
                }

                //时间增加
                time += Time.deltaTime;

                //判断时间是否已经达到完成时间
                if (time >= completeTime)
                {
                    // Clamping keeps progress at exactly 1 once the bay is done.
                    time = completeTime;
                    succeed = true;

                    if (bar != null)
                    {
                        Destroy(bar.gameObject);
                    }

                    SendParkOK();
                    NotificationCenter.DefaultCenter.PostNotification(this, ParkCompleteSendMessge);
                }

                //当前信息条的显示
                bar.SetBar(progress);
            }
            else
            {
                //时间重置
                time = 0;
            }

            //计算完成度
            progress = time / completeTime;
        }
        else
        {
            //销毁进度条
            if (bar != null)
            {
                // Leaving the center destroys the bar, and Unity's null check on a destroyed
                // object lets the bar == null test spawn a new one next time.
                Destroy(bar.gameObject);
            }
        }
	}
}
