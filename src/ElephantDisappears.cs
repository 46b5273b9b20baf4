/*
 * Picks an object to depend on at Start by sphere-casting from 200 units above itself in up to six
 * directions, falling back to AltTile if none hit. Then, like DependentObject, it deactivates
 * itself once that dependency is gone or inactive.
 */
using System;
using UnityEngine;

[Serializable]
public class ElephantDisappears : MonoBehaviour {

	public GameObject dependency;
	public RaycastHit rayHit;
	public LayerMask mask = -1;
	public bool foundObject;
	public GameObject alternativeTarget;
		
	public void Start ()
	{
		alternativeTarget = GameObject.Find ("AltTile");
		// Every cast starts 200 units above the object, has radius 3 and length 200, is filtered
		// by mask, and stops at the first hit. This first cast points straight down.
		Ray ray = new Ray (transform.position + new Vector3 (0, 200, 0), -Vector3.up);
		if (Physics.SphereCast (ray, 3f, out rayHit, 200, mask)) {
			foundObject = true;
			dependency = rayHit.collider.gameObject;
		} else {
			foundObject = false;
			// -Vector3.down points up, so this cast goes upward from the raised point. The later
			// casts go left, right, back and forward at that height.
			Ray ray2 = new Ray (transform.position + new Vector3 (0, 200, 0), -Vector3.down);
			if (Physics.SphereCast (ray2, 3f, out rayHit, 200, mask)) {
				foundObject = true;
				dependency = rayHit.collider.gameObject;
			} else {
				foundObject = false;
				Ray ray3 = new Ray (transform.position + new Vector3 (0, 200, 0), -Vector3.right);
				if (Physics.SphereCast (ray3, 3f, out rayHit, 200, mask)) {
					foundObject = true;
					dependency = rayHit.collider.gameObject;
				} else {
					foundObject = false;
				Ray ray4 = new Ray (transform.position + new Vector3 (0, 200, 0), Vector3.right);
				if (Physics.SphereCast (ray4, 3f, out rayHit, 200, mask)) {
					foundObject = true;
					dependency = rayHit.collider.gameObject;
				} else {
					foundObject = false;
						Ray ray5 = new Ray (transform.position + new Vector3 (0, 200, 0), -Vector3.forward);
						if (Physics.SphereCast (ray5, 3f, out rayHit, 200, mask)) {
							foundObject = true;
							dependency = rayHit.collider.gameObject;
						} else {
							foundObject = false;
							Ray ray6 = new Ray (transform.position + new Vector3 (0, 200, 0), Vector3.forward);
							if (Physics.SphereCast (ray6, 3f, out rayHit, 200, mask)) {
								foundObject = true;
								dependency = rayHit.collider.gameObject;
							} else {
								foundObject = false;
							}
						}
					}
				}
			}
		}
		// If AltTile is not in the scene, dependency stays null and Update deactivates this object
		// on its first frame.
		if (!foundObject) {
			dependency = alternativeTarget;
		}
	}
		
	public void Update ()
	{
		if (dependency == null || !dependency.active) {
			gameObject.active = false;
		}
	}
}
