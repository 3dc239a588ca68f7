/*
 * Drives an AI forklift along a short route: Start builds a two-stop path toward the nearer of two
 * entry points in the shared FouAiWalkPoints list, and after initStartAI, Update steers along it
 * while following the ground. When the path is empty the fork is lowered through moveitem. Once
 * the fork's local z reaches 275 or less, the item is reparented and the forklift backs up. It
 * then fades out, is returned to oldPos and reports MissionComplete to its parent.
 */
using UnityEngine;
using System.Collections.Generic;

public class ForkliftAI : MonoBehaviour {
	List<Transform> poss;
	public List<Transform> path;
	Transform targetTransform;
	public float speed = 0.5f;
	public float force = 10f;
	public float mass = 1f;
	public float a ;
	
	public Rigidbody rigibody;
	private float colliderHeight;
	public List<Transform> wheels;
	private bool isrun;
	private float isleft = -1.0f;
	public MoveLocalItem moveitem;
	
	private bool isstarAI;
	public RandomItem randomItem;
	public Vector3 oldPos;
	private bool isOverAI;
	
	private float oldangle;
	private float targetAngle;
	private float speedAngle;
	private Quaternion oldRotation;
	public LayerMask groundLayer;// 高度射线碰撞器层 
	
	void Start ()  {
	
		oldPos = this.transform.position;
		// think reads entries 0 to 5, so this list needs at least six points.
		poss =  GameObject.FindObjectOfType<FouAiWalkPoints>().poss;
		colliderHeight =  this.GetComponent< Rigidbody >().centerOfMass.y;
		randomItem.showRandomItems();
		think ();
			 
	
		NotificationCenter.DefaultCenter.AddObserver(this,"setAiOverPosition");
	}


	void Update ()
	{

		if(isstarAI)    startAI();
		rotateWheels(isrun);

		// Runs every frame while the fork stays at or below 275, so downItem and walkBack repeat;
		// isOverAI lets overAI be scheduled only once.
		if(moveitem.transform.localPosition.z<=275)
		{
			rigibody.isKinematic = false;

			downItem();
			walkBack();

			if(isOverAI == false)
			{   
			

				Invoke("overAI", 0.6f);
				isOverAI = true;
			
			}
		}
		
		
	}
	    public void initStartAI()
		{   
			isstarAI = true;
			isrun = true;
			rigibody.isKinematic = true;
		}
	
	     /// <summary>
	     /// startAI always heads for the last entry, so the forklift reaches poss[4] before
	     /// poss[0]. For example, being 3 units from poss[0] and 8 from poss[2] gives the path
	     /// poss[0], poss[4] and isleft 1.
	     /// </summary>
	     public void think() {
	     	if (Vector3.Distance (this.transform.position,  poss[0].position) <  Vector3.Distance (this.transform.position,  poss[2].position)) {
	     	
	     		if (getLeft (transform, poss[1].position)) {
	     			path.Clear ();
	     			path.Add ( poss[0]);
	     			path.Add ( poss[4]);
	     		} else {
	     			path.Clear ();
	     			path.Add ( poss[0]);
	     			path.Add ( poss[4]);
	     		}
	     		targetTransform =  poss[0];
	     		
	     		isleft = 1.0f;
	     		
	     	} else {
	     		if (getLeft (transform,  poss[3].position)) {
	     			path.Clear ();
	     			path.Add ( poss[2]);
	     			path.Add ( poss[5]);
	     		} else {
	     			path.Clear ();
	     			path.Add ( poss[2]);
	     			path.Add ( poss[5]);
	     		}
	     		targetTransform =  poss[2];
	     		
	     		isleft = -1.0f;
	     	}
	     }
	     
	     public void walkBack()
	     {
	     	rigibody.MovePosition(this.transform.position + -transform.forward * speed * Time.deltaTime);
	     }
	     
	     public void rotateWheels(bool isRotate)
	     {
	     	if(isRotate == true)
	     	{
	     		for(int i = 0; i< wheels.Count; i++)
	     		{
	     		
	     			wheels[i].Rotate(speed * 100 * Time.deltaTime, 0, 0);
	     		}
	     	}
	     }
	     
	     /// <summary>
	     /// An empty path means the route is finished; downShovel then clears isstarAI, so Update
	     /// stops calling this.
	     /// </summary>
	     public void startAI()
	     {
	     	if(path.Count > 0)
	     	{
	     		isrun = true;
	     		move(path[path.Count-1]);
	     	}
	     	else
	     	{
	     		isrun = false;
	     		
	     		downShovel();
	     	    
	     	}
	     	
	     }
	     //改变角度
	     public void Rotation(Transform target)
	     {
	     
	     
	     	if(Mathf.Abs(this.transform.eulerAngles.y - target.eulerAngles.y) <= 2.0f)
	     	{
	     		return;
	     	}
	     
	     	// Spreads the turn over the frames needed to cover the distance: a 90 degree gap,
	     	// distance 10, speed 0.5 and deltaTime 0.02 give 10 / 0.01 = 1000 frames, so 0.09
	     	// degrees per frame.
	     	float distance = Vector3.Distance(this.transform.position, target.position);
	     
	     	oldangle = this.transform.localEulerAngles.y;
	     	oldRotation = this.transform.localRotation;
	     
	     	// Set only to read the target's yaw; the saved rotation is restored before the step is
	     	// added.
	     	this.transform.forward = target.forward;
	     	targetAngle = this.transform.localEulerAngles.y;
	     
	     	speedAngle = (targetAngle - oldangle) / (distance / (speed * Time.deltaTime));
	     
	     	this.transform.localRotation = oldRotation;
	     	this.transform.localRotation = Quaternion.Euler(this.transform.localEulerAngles.x,this.transform.localEulerAngles.y + speedAngle,this.transform.localEulerAngles.z);
	     
	     
	     }
	     
	     //移动到某一个地方
	     public void move(Transform target)
	     {
	     	// Only x and z are compared, so height on slopes does not affect arrival.
	     	if(Mathf.Abs(this.transform.position.x-target.position.x)> 0.5f || Mathf.Abs(this.transform.position.z-target.position.z) > 0.5f)
	     	{
	     		this.transform.forward = Vector3.Lerp(this.transform.forward, (target.position - this.transform.position).normalized, Time.deltaTime * 3.0f);
	     		RaycastHit hit;
	     
	     		// The ray starts 10 units above the pivot and reaches 20 down, so ground within 10
	     		// units either way is found.
	     		if (Physics.Raycast(this.transform.position + this.transform.up * 10f, -this.transform.up, out hit, 20.0f, groundLayer))
	     		{
	     		
	     			float y = this.transform.eulerAngles.y;
	     
	     			Quaternion oldRotation = this.transform.rotation;
	     			//修改位置方向
	     
	     			this.transform.up = hit.normal;
	     			this.transform.position = hit.point;
	     
	     			this.transform.Rotate(0, y, 0);
	     
	     			//保存修改好位置方向后的角度
	     			Quaternion newRotation = this.transform.rotation;
	     			// The ground-aligned pose is only a blend goal: the rotation is reset and
	     			// eased toward it, while the position has already snapped to the hit point.
	     			this.transform.rotation = oldRotation;
	     
	     			this.transform.rotation = Quaternion.Lerp(this.transform.rotation, newRotation, 5.0f * Time.deltaTime);
	     		}
	     
	     
	     		this.transform.Translate(this.transform.forward * speed * Time.deltaTime, Space.World);
	     	}
	     	else
	     	{
	     		// Removing the reached point makes the previous entry the next target.
	     		path.Remove(target);
	     
	     		if(path.Count == 0)
	     		{
	     			rigibody.velocity = Vector3.zero;
	     			
	     			rigibody.isKinematic = true;
	     		}
	     	}
	     }
	     
	     public bool getLeft(Transform trans, Vector3 positions)
	     {
	     	// The point is used as given, not as a direction from trans; a negative y of the cross
	     	// product returns true.
	     	if (Vector3.Cross(trans.forward, positions).y < 0) {
	     	
	     		return true;
	     	}
	     	return false;
	     }
	     
	     public void downShovel()
	     {   
	     	
	     	// Update compares moveitem's local z against this same 275.
	     	moveitem.targetValue = 275;
			moveitem.actionSpeed = 30;
			moveitem.actionDirection = -1;
			isstarAI = false;
			
	     }
	     
	     public void downItem()
	     {
	     	randomItem.item.transform.parent = GameObject.Find("ItemPosition").transform;
	     }
	     
	     public void overAI()
	     {
	     	Invoke("setAiOverItemPosition", 0.4f);
	     	// The fade callback name matches the notification Start registers.
	     	FadeEffect.DoFade(0.5f, this.gameObject, "setAiOverPosition", 0.5f);
	     }
	     
	     public void setAiOverPosition()
	     {
	     	rigibody.isKinematic = true;
	     	// Zeroing speed also stops the wheels and the reverse that Update keeps applying.
	     	speed = 0;
	    	this.transform.position = oldPos;
	    	this.transform.parent.GetComponent<ParkCarOnItemNode>().MissionComplete();
	     }
	     
	     public void setAiOverItemPosition()
	     {
	     	randomItem.item.transform.localPosition = Vector3.zero;
	    	randomItem.item.transform.localRotation = Quaternion.Euler(Vector3.zero);
	     }
	     
}
