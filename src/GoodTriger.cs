/*
 * Counts the objects named "good" that are currently inside this trigger, and posts GoodChange
 * through NotificationCenter on every entry and exit.
 */
using UnityEngine;

public class GoodTriger : MonoBehaviour {
	public int totleGoods = 0;
	public Transform[] goods;
	// Use this for initialization
	void Start () {

		for (int i = 0; i < goods.Length; i++)
		{
			// A root transform has no parent, so each good ends up at the scene's top level and no
			// longer moves with this hierarchy.
			goods[i].parent = transform.root.parent;
		}
	
	}


	void OnTriggerExit(Collider other)//物体从存在感应器范围内消失
	{
		if (other.gameObject.name == "good")
		{
			totleGoods--;
			NotificationCenter.DefaultCenter.PostNotification(this, "GoodChange");
		}
	}

	void OnTriggerEnter(Collider other)
	{
		
		if (other.gameObject.name == "good")
		{

			totleGoods++;
			NotificationCenter.DefaultCenter.PostNotification(this, "GoodChange");
		}
	}

}
