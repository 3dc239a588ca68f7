/*
 * Empty MonoBehaviour whose Start, Update and OnTriggerEnter do nothing.
 */
using DG.Tweening;
using UnityEngine;

public class ForkliftAIPro : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
	}

	private void OnTriggerEnter()
	{
	}
}
