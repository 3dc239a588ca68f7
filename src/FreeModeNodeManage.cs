/*
 * Places mission nodes at preset NodePosition spots in the scene. Init waits one second, then
 * orders the free spots by distance from the player's car, so AddNode hands out the nearest spot
 * first and moves it to the used list. Each spawned node is initialised at once and started 0.1
 * seconds later. When it finishes, AddCheckPoint runs and the node is destroyed 15 seconds later.
 */
using System.Collections.Generic;
using UnityEngine;
using DG;
using DG.Tweening;

public class FreeModeNodeManage : MonoBehaviour {

	public List<NodePosition> notUsedPositions;
    public List<NodePosition> UsedPositions;

	public virtual void Init(){

		DOVirtual.DelayedCall(1, () => {
			Debug.Log("Init00000000");
			SortPositions(CarParkGameRule.single.userCar.transform.position);
		});
	}

	public virtual void AddCheckPoint(){

	}

	public void AddNode(GameObject _Prefab){

		Transform ranPosition = GetRamdomPosition().transform;

		MissionNode _MissionItem = CopyObj(_Prefab,transform).GetComponent<MissionNode>();
		_MissionItem.transform.position = ranPosition.position;
		_MissionItem.transform.eulerAngles = ranPosition.eulerAngles;
		_MissionItem.overEvent = ()=>{
			AddCheckPoint();
			Destroy(_MissionItem.gameObject,15f);
		};

		_MissionItem.MissionInit();

		DOVirtual.DelayedCall(0.1f, () => {
			_MissionItem.MissionStart();
		});

	}

	[ContextMenu("GetPositions")]
	public void GetPositions(){

		notUsedPositions.Clear();
		notUsedPositions.AddRange(transform.GetComponentsInChildren<NodePosition>());
	}

	public NodePosition GetRamdomPosition() {

		if(notUsedPositions.Count>0){
			// Always takes the first entry, not a random one, so the order comes from
			// SortPositions or GetPositions.
			NodePosition _tempNodePosition = notUsedPositions[0];
			notUsedPositions.Remove(_tempNodePosition);
			UsedPositions.Add(_tempNodePosition);
			return _tempNodePosition;
		}else{
			// When every spot is used, the used spots go back into the free list in the order they
			// were handed out, and the call repeats.
			notUsedPositions.AddRange(UsedPositions);
			UsedPositions.Clear();
			return GetRamdomPosition();
		}
	}

    public void SortPositions(Vector3 _UserPosition)
    {
		notUsedPositions.Sort(delegate (NodePosition x, NodePosition y) {
				return Vector3.Distance(_UserPosition , x._position).CompareTo(Vector3.Distance(_UserPosition , y._position));
			});
    }

	public GameObject CopyObj(GameObject _obj, Transform _parent)
	{
		
		GameObject copy = Instantiate(_obj) as GameObject;
		copy.transform.SetParent(_parent);
		copy.SetActive(true);                 
		copy.transform.localScale = UnityEngine.Vector3.one;
		copy.transform.localPosition = UnityEngine.Vector3.zero;
		copy.transform.localEulerAngles = UnityEngine.Vector3.zero;
		return copy;
	}


}
