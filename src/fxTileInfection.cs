/*
 * Plays a one-shot infection sound whose pitch drops with the infection stage. go starts the clip
 * at a random offset and fades it in over fadeTime; waitForStop then waits a random time and fades
 * it out, and iTween's oncomplete calls killMe to destroy the object.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class fxTileInfection : MonoBehaviour {
	
	public int nbInfectionStages;
	public int infectionStage;
	public float fadeTime;
	private float previouslySetVolume;
	
	public fxTileInfection(){
		nbInfectionStages = 8;
		fadeTime = 2;
	}
	// Use this for initialization
	public void Awake () {
		previouslySetVolume = audio.volume;
	   	audio.priority = 256;
	}
	
	public void Start () {
		
	}
	
	public void Update () {
	
		
	
	}
	
	
	public void go( int infectStage){
		
		infectionStage = infectStage;
		
		audio.time = Random.value * audio.clip.length;
		audio.volume = 0;
		// Pitch falls by 1/6 per stage, so stage 3 gives 1 - 3/6 = 0.5.
		audio.pitch = 1 - infectionStage * 1.0f / 6;
		audio.Play();
		
		iTween.AudioTo(
			gameObject, 
			new Hashtable(){ {"volume",previouslySetVolume},{"time",fadeTime} });
		
		StartCoroutine( waitForStop());
	}
	
	public IEnumerator waitForStop(){
		
		// Higher stages can sound longer: stage 3 waits up to 4 seconds before the fade-out.
		yield return new WaitForSeconds( Random.value * (1 + infectionStage) );
		iTween.AudioTo( 
			gameObject, 
			new Hashtable(){{"volume",0.0f},{"time",fadeTime},{"oncomplete","killMe"}});
		
	}
	
	public void killMe(){
		audio.Stop();
		audio.clip = null;
		GameObject.Destroy(gameObject);
	}
}
