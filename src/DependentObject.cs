/*
 * Checks each frame and deactivates its own GameObject once dependency is missing, destroyed or
 * inactive.
 */
using System;
using UnityEngine;

[Serializable]
public class DependentObject : MonoBehaviour {

	public GameObject dependency;
	
	public void Start ()
	{
	}

	public void Update ()
	{
		if (dependency == null || !dependency.active) {
			gameObject.active = false;
		}
	}
}
