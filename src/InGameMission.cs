/*
 * Holds the running level's mission state: the star flags and their UI, the three mission texts,
 * the hit and other counters, and the main and other target lists that mission nodes add to and
 * remove from. InitData must run before FailInfo or SucceedInfo, because those index the texts.
 * The hit counters only grow while CanNotHitTrigger has set isInCanNotHitTrigger. GetNearestTarget
 * picks from either list by ground-plane distance.
 */
using System.Collections.Generic;
using UnityEngine;

public class InGameMission : MonoBehaviour {
	public bool star1;
	public bool star2;
	public bool star3;
	public List<string> missionInfos;
	public float nowCarspeed;

	public float openLeftFlashTime;
	public float openRightFlashTime;
	public float doubleFlashKeepTime;
	public float swperKeepTime;
	public float firstCameraKeepTime;
	public float maxSpeedKeepTime;
	public bool isInCanNotHitTrigger;//是否在碰撞范围内
	public int npcHitTimes;
	public int totalHitTimes;
	public float totalRunDistance;
	public float arrowCtrlKeeptime;
	public float wheelCtrlKeepTime;
	public float gravityCtrlKeepTime;
	public int parkFailTimes;

	private GameDataEditor.GDELevelDataData levelData;
	public List<Transform> mainTarget = new List<Transform>();
	public List<Transform> othertarget = new List<Transform>();


	// Use this for initialization
	void Start () {
		
	}

	public void InitData(GameDataEditor.GDELevelDataData data)
	{
		levelData = data;
		missionInfos = new List<string>();
		missionInfos.Add(data.mission1);
		missionInfos.Add(data.mission2);
		missionInfos.Add(data.mission3);
	}

	public string FailInfo(int index)
	{
		// The index is 1-based: index 1 reads missionInfos[0] and yields "TASK0 " followed by that
		// text, while index 0 or any index above 3 throws.
		return "TASK" + (index-1).ToString() + " " + missionInfos[index - 1];
	}

	public string SucceedInfo(int index)
	{
		return "TASK" + (index - 1).ToString() + " " + missionInfos[index - 1];
	}

	public void OpenStar(int index)
	{
		// Any index other than 1, 2 or 3 changes nothing.
		if(index == 1)
		{
			star1 = true;
		}
		if (index == 2)
		{
			star2 = true;
		}
		if (index == 3)
		{
			star3 = true;
		}
	}

	public void CloseStar(int index)
	{
		if (index == 1)
		{
			star1 = false;
		}
		if (index == 2)
		{
			star2 = false;
		}
		if (index == 3)
		{
			star3 = false;
		}
	}

	public void FreashStars()
	{
		if (star1)
		{
			UITween.ShowTween("BestStar1");
		}
		else
		{
			UITween.HideTween("BestStar1");
		}

		if (star2)
		{
			UITween.ShowTween("BestStar2");
		}
		else
		{
			UITween.HideTween("BestStar2");
		}

		if (star3)
		{
			UITween.ShowTween("BestStar3");
		}
		else
		{
			UITween.HideTween("BestStar3");
		}
	}

	public void AddNpcHit()
	{
		if (isInCanNotHitTrigger)
		{
			npcHitTimes++;
		}
	}

	public void AddHit()
	{
		if (isInCanNotHitTrigger)
		{
			totalHitTimes++;
		}
	}

	private Vector3 point1;
	private Vector3 point2;

	/// <summary>
	/// Heights are zeroed so only ground distance counts; for example, (0,5,0) to (3,0,4) gives 5.
	/// point1 and point2 are reused fields, not locals.
	/// </summary>
	private float GetTwoTargetDistance(Transform target1,Transform target2)
	{
		point1 = target1.position;
		point2 = target2.position;
		point1.y = 0;
		point2.y = 0;

		return Vector3.Distance(point1, point2);
	}

	public Transform GetNearestTarget(Transform self, bool isother)
	{
		List<Transform> target;

		if (isother)
		{
			target = othertarget;
		}
		else
		{
			target = mainTarget;
		}

		// When there are zero or one targets, the method returns without checking any distance.
		if(target.Count == 0)
		{
			return null;
		}

		if (target.Count == 1)
		{
			return target[0];
		}

		Transform nearestTarget = target[0];
		for (int i = 1; i < target.Count;i++ )
		{
			// The strict greater-than keeps the earlier target when two are tied.
			if(GetTwoTargetDistance(nearestTarget, self) > GetTwoTargetDistance(target[i], self))
			{
				nearestTarget = target[i];
			}
		}
		return nearestTarget;
		
	}
}
