/*
 * Adds addHealth to the worldHealth of the CameraGeneral on FPSCamera in Awake, so each instance
 * adds to the starting total.
 */
using System;
using UnityEngine;

[Serializable]
public class CalculateHealth : MonoBehaviour {

	public int addHealth;

	public void Awake ()
	{
		CameraGeneral cameraGeneral = (CameraGeneral)GameObject.Find ("FPSCamera").GetComponent (typeof(CameraGeneral));
		cameraGeneral.worldHealth = cameraGeneral.worldHealth + addHealth;
	}
}
