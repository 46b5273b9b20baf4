using UnityEngine;

[System.Serializable]
public class fxLoopRandomStartPosition : MonoBehaviour {

	// Use this for initialization
	public void Start () {
		
		audio.loop = true;
		// Starting at a random point stops copies of the same loop from playing in phase.
		audio.time = Random.value * audio.clip.length;
		
	}
	
	// Update is called once per frame
	public void Update () {
		
	}
}
