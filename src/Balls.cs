/*
 * Balls are trigger spheres that grow in place and pass an effect to what they touch. On first
 * contact with a tile or tree-like object, the ball enables that object's Touched component and
 * sends it EvolveTile with isBad as the argument. Trees also get TreeHit with their instance ID. A
 * Spreader gets a new viruss instance attached to it instead. Update hides the ball once the
 * Flyover j component reports winning, and grows the ball at a speed set by its parent's name
 * until that parent's maximum size, then destroys it.
 */
using UnityEngine;

[System.Serializable]
public class Balls : MonoBehaviour {

	public float spreadSpeedDefault = 0.001f;
	public float maxSizeDefault = 50;
	public float spreadSpeedTree = 0.005f;
	public float maxSizeTree = 30;
	public float spreadSpeedSapin = 0.005f;
	public float maxSizeSapin = 30;
	public float spreadSpeedSpreader = 0.005f;
	public float maxSizeSpreader = 30;
	public Material myMat;
	public GameObject viruss;
	public bool isBad;

	/// <summary>
	/// Rises by one each Update until it equals scaleDelay, and the next call grows the ball and
	/// resets it. So one growth step happens every scaleDelay + 1 frames, which is 11 frames with
	/// the default of 10.
	/// </summary>
	private int justChanged;
	public int scaleDelay = 10;
	
	private Color skyboxColor;
	private GameObject clone1;
	private Touched touched;
	private j gopath;
	
	public void Awake ()
	{
		// Update reads winning from this component on every frame, so an object named Flyover must
		// exist when the ball wakes.
		gopath = (j)GameObject.Find ("Flyover").GetComponent (typeof(j));
	}

	public void OnTriggerEnter (Collider hit)
	{
		if (hit.gameObject.name == "SquareTile") {
			touched = (Touched)hit.gameObject.GetComponent (typeof(Touched));
			// A Touched component that is already enabled marks a target as already hit, so each
			// target is evolved only once, however many balls reach it.
			if (!touched.enabled) {
				touched.enabled = true;
				if (!isBad) {
					hit.gameObject.SendMessage ("EvolveTile", false);
				} else {
					hit.gameObject.SendMessage ("EvolveTile", true);
				}
			}
		} else if (hit.gameObject.name == "Tree" || hit.gameObject.name == "sapin" || hit.gameObject.name == "TreeBIG" || hit.gameObject.name == "TreeLife") {
			touched = (Touched)hit.gameObject.GetComponent (typeof(Touched));
			if (!touched.enabled) {
				touched.enabled = true;
				if (!isBad) {
					hit.gameObject.SendMessage ("EvolveTile", false);
				} else {
					hit.gameObject.SendMessage ("EvolveTile", true);
				}
				// Trees get TreeHit after EvolveTile, and only on their first hit.
				hit.gameObject.SendMessage ("TreeHit", hit.gameObject.GetInstanceID ());
			}
		} else if (hit.gameObject.name == "Spreader") {
			touched = (Touched)hit.gameObject.GetComponent (typeof(Touched));
			if (!touched.enabled) {
				touched.enabled = true;
				// The clone is placed at the Spreader with viruss's own rotation and parented to
				// it, so it moves with the Spreader and grows by the Spreader branch of Update.
				clone1 = (GameObject)Instantiate (viruss, hit.gameObject.transform.position, viruss.gameObject.transform.rotation);
				clone1.transform.parent = hit.transform;
			}
		}
	}
		
	public void Update ()
	{	
		// Hiding the ball stops its Update, so it neither grows nor is destroyed after a win.
		if (gopath.winning && gameObject.active) {
			gameObject.active = false;
		}
		if (justChanged == scaleDelay) {
			justChanged = 0;
			
			if (transform.parent == null) {
				Destroy (gameObject);
			} else {
				if (transform.parent.name == "SquareTile") {
					Vector3 scale = transform.localScale;
					// Each step scales by speed times scaleDelay to make up for the skipped
					// frames, e.g. 0.001 * 10 = 0.01 added to each axis.
					scale.x = transform.localScale.x + spreadSpeedDefault * scaleDelay;
					transform.localScale = scale;

					scale = transform.localScale;
					scale.z = transform.localScale.z + spreadSpeedDefault * scaleDelay;
					transform.localScale = scale;

					scale = transform.localScale;
					scale.y = transform.localScale.y + spreadSpeedDefault * scaleDelay;
					transform.localScale = scale;

					// Only the x scale is checked against the maximum.
					if (transform.localScale.x >= maxSizeDefault)
						Destroy (gameObject);

					// A bad ball on a SquareTile is destroyed after its first growth step.
					if (isBad)
						Destroy (gameObject);

				} else if (transform.parent.name == "Tree") {
					Vector3 scale = transform.localScale;
					scale.x = transform.localScale.x + spreadSpeedTree * scaleDelay;
					transform.localScale = scale;

					scale = transform.localScale;
					scale.z = transform.localScale.z + spreadSpeedTree * scaleDelay;
					transform.localScale = scale;

					scale = transform.localScale;
					scale.y = transform.localScale.y + spreadSpeedTree * scaleDelay;
					transform.localScale = scale;

					if (transform.localScale.x >= maxSizeTree)
						Destroy (gameObject);

				} else if (transform.parent.name == "sapin") {
					Vector3 scale = transform.localScale;
					scale.x = transform.localScale.x + spreadSpeedSapin * scaleDelay;
					transform.localScale = scale;

					scale = transform.localScale;
					scale.z = transform.localScale.z + spreadSpeedSapin * scaleDelay;
					transform.localScale = scale;

					scale = transform.localScale;
					scale.y = transform.localScale.y + spreadSpeedSapin * scaleDelay;
					transform.localScale = scale;

					if (transform.localScale.x >= maxSizeSapin)
						Destroy (gameObject);

				} else if (transform.parent.name == "Spreader") {
					Vector3 scale = transform.localScale;
					scale.x = transform.localScale.x + spreadSpeedSpreader * scaleDelay;
					transform.localScale = scale;

					scale = transform.localScale;
					scale.z = transform.localScale.z + spreadSpeedSpreader * scaleDelay;
					transform.localScale = scale;

					scale = transform.localScale;
					scale.y = transform.localScale.y + spreadSpeedSpreader * scaleDelay;
					transform.localScale = scale;

					// A parent with any other name leaves the ball's size unchanged, and it is
					// never destroyed here.
					if (transform.localScale.x >= maxSizeSpreader)
						Destroy (gameObject);
				}
			}

		} else {
			justChanged++;
		}
	}
}
