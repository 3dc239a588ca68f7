/*
 * Holds a Loading and a car RectTransform reference; Start and Update do nothing.
 */
using UnityEngine;

public class LoadingAnimate : MonoBehaviour {
    public Loading loading;
    public RectTransform car;
	void Start () 
	{
	
	}
	
	void Update () 
	{
	
	}
}
