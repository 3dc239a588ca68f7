/*
 * Holds a list of walk-point transforms, poss; Start does nothing.
 */
using System.Collections.Generic;
using UnityEngine;

public class FouAiWalkPoints : MonoBehaviour
{
	private void Start()
	{
	}

	public List<Transform> poss;
}
