/*
 * Ties this object's sound to the music manager's infection level, starting silent and scaling the
 * original volume by infection each frame.
 */
using UnityEngine;

[System.Serializable]
public class fxInfected : MonoBehaviour {
	
	private float initialVolume;
	private musicManager musicMan;
	
	public void Awake(){
		
		initialVolume = audio.volume; 
		audio.volume = 0;
		
	}
	
	// Use this for initialization
	public void Start () {
		musicMan = (musicManager) GameObject.Find("musicMan").GetComponent(typeof(musicManager));
	}
	
	// Update is called once per frame
	public void Update () {
		
		if( musicMan.infection < 1){
			audio.volume = initialVolume * musicMan.infection;
		} else {
			// Once infection reaches 1, the volume decays by 5% per frame.
			audio.volume = audio.volume * 0.95f;
		}
		
	}
}
