/*
 * Plays clips picked at random from loops. With a zero minTimeBeforeRetrigger, one clip loops
 * forever; otherwise the coroutine started in Start retriggers a random clip at random intervals
 * with a random pitch.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class fxRandomCollection : MonoBehaviour {
	
	public AudioClip[] loops;
	public float minTimeBeforeRetrigger;
	public float randomTimeRange;
	public float randomPitchRange;
	
	public bool isPlaying;
	
	public float aVariable;
	
	public fxRandomCollection(){
		randomPitchRange = 0.4f;
	}
	// Use this for initialization
	public void Start () {
		
		StartCoroutine (play());
	}
	
	// Update is called once per frame
	public void Update () {
	
		
	
	}
	
	
	public IEnumerator play(){
		

		isPlaying = true;		
		audio.clip = loops[ Random.Range(0, loops.Length)];
		
		if(minTimeBeforeRetrigger == 0 ){
			audio.loop = true;
			audio.Play();
			yield break;
		}
		
	
		while( true ){
		
			
			// Waits between minTimeBeforeRetrigger and that plus randomTimeRange seconds before
			// each retrigger.
			yield return new WaitForSeconds( minTimeBeforeRetrigger + Random.value * randomTimeRange );
			audio.loop = false;
			audio.clip = loops[ Random.Range(0, loops.Length)];
			// Pitch is spread evenly around 1, so the default range of 0.4 gives 0.8 to 1.2.
			audio.pitch = 1 + Random.value * randomPitchRange  - randomPitchRange/2;
			audio.Play();
			aVariable = Time.time;
			
		}
	}
}
