/*
 * Runs a crane's AI loading sequence. The startSequenceAction notification takes control from the
 * player, fades to the AI camera and starts startSequence after 0.6 seconds. setItemOnCrane snaps
 * the chosen item onto the disc. After one second, setItemOnFou places the item on the object
 * named Fou, runs endSequence, restores control and the back camera, and reports mission complete
 * to the parent.
 */
using DG.Tweening;
using JointItems;
using UnityEngine;

public class CranControlAI : MonoBehaviour
{
	private void Start()
	{
		NotificationCenter.DefaultCenter.AddObserver(this, "startSequenceAction");
	}

	public void startSequenceAction()
	{
		CarParkGameRule.single.userCar.canControl = false;
		CarParkGameRule.single.followCamera.ChangeCameraByNameWithFade("AICamera", 0.5f, 0.5f);
		// The true argument makes the delay ignore Time.timeScale.
		DOVirtual.DelayedCall(0.6f, delegate()
		{
			this.startSequence.BeginSequenceAction();
		}, true);
	}

	public void setItemOnCrane()
	{
		this.items.item.transform.parent = this.disc;
		this.items.item.transform.localPosition = Vector3.zero;
	}

	public void setItemOnFou()
	{
		DOVirtual.DelayedCall(1f, delegate()
		{
			GameObject.Find("Fou").GetComponent<Trailer>().setItemPosition(this.items.itemNum, this.items.item.transform);
			this.endSequence.BeginSequenceAction();
			CarParkGameRule.single.userCar.canControl = true;
			CarParkGameRule.single.followCamera.ChangeCameraByNameWithFade("CarBack2", 0.5f, 0.5f);
			this.transform.parent.GetComponent<CranOnItemNode>().MissionComplete();
		}, true);
	}

	public RotateLocalItem craneBaseRoot;

	public MoveLocalItem craneConnectItem;

	public RandomItem items;

	public Transform disc;

	public JointItemSequenceAction startSequence;

	public JointItemSequenceAction endSequence;
}
