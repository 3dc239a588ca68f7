/*
 * Widget subclass with empty Awake and Start; destroying the component calls DestroyWidget.
 */
using eeGames.Widget;
using UnityEngine;

public class UIW : Widget
{
	protected override void Awake()
	{
	}

	private void Start()
	{
	}

	private void OnDestroy()
	{
		this.DestroyWidget();
	}
}
