/*
 * Runs one layer of a music track. init counts the non-meta files in a directory, loads each one
 * as an AudioClip from Resources and reads start and end infection thresholds from the directory
 * name. play starts the layer once infection passes the start threshold, either as one looping
 * clip or, with several clips, by letting Update chain clips that each last their length in bars
 * at the manager's tempo. Volumes that are set or faded are remembered, so each new clip starts at
 * the layer's level.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class musicLayerManager : MonoBehaviour {
	
	public string layerName;
	public string resourcePath;
	
	public musicTrackManager parentTrack;
	public musicManager musicMan;
	
	
	public AudioClip[] loops;
	public int nbLoops;

	public int nextLoopIndex;
	
	public string curTheme;
	public string curLoop;
	
	public int curBarLength;
	public int curStepInLoop;
	public float tempo;

	public float infectionThreshold;
	public float endInfectionThreshold;
	
	public bool chainingLoopsRandomly;
	public float nextTime;
	private float layerVolume;
	
	public musicLayerManager(){
		curTheme = "";
		curLoop = "";
	}
	
	public void Start(){
		
		audio.priority = 0;
	}
	
	public void Update () {
		
		if( Time.time >= nextTime ){
			
			if( chainingLoopsRandomly ){
				playNextLoop();
				// Converts bars to seconds at four beats per bar, so 2 bars at 120 BPM give
				// 2*4*60/120 = 4 s; the next clip starts after that time, not when the clip itself
				// ends.
				float curLoopDuration = curBarLength * 4 * 60 / tempo;
				Debug.Log(curLoop + " is " + audio.clip.length + "s long. Now waiting for " + curBarLength + "bars (" + curLoopDuration + "s).");
					
				nextTime =  Time.time + curLoopDuration;
			}
		}
	}
	
	public void FixedUpdate(){
	}
	
	public void init(string path, System.IO.DirectoryInfo dir){
		
		parentTrack = (musicTrackManager) gameObject.transform.parent.gameObject.GetComponent(typeof(musicTrackManager));
		musicMan = parentTrack.musicMan;
		
		resourcePath = path + "/" + dir.Name;
		layerName = dir.Name;
		nbLoops = 0;
		
		// Files whose name contains "meta" are skipped here and in the loading loop below, so the
		// count and the indices match.
		foreach(System.IO.FileInfo file in dir.GetFiles()){
			if( file.Name.Contains("meta") == false ){
				nbLoops++;
			}
		}
		
		Debug.Log( layerName + " : "+ nbLoops + " files found" );
		
		loops = new AudioClip[nbLoops];
		
		tempo = ((musicManager)GameObject.Find("musicMan").GetComponent(typeof(musicManager))).tempo;
		
		// A directory named like name_20_80 gives a start threshold of 0.2 and an end threshold of
		// 0.8; when a part is missing, that threshold keeps its value, 0 by default.
		UnityScript.Lang.Array infThresholds = (UnityScript.Lang.Array)layerName.Split('_');
		if( infThresholds.length > 1 ){
			infectionThreshold = int.Parse(infThresholds[1] as string) * 1.0f / 100;
			Debug.Log("infection threshold for starting " + layerName + " : " + infectionThreshold);
		}
		
		if( infThresholds.length > 2 ){
			endInfectionThreshold = int.Parse(infThresholds[2] as string) * 1.0f / 100;
			Debug.Log("infection threshold for terminating " + layerName + " : " + endInfectionThreshold);
		}
		
		int loopIndex = 0;
		foreach(System.IO.FileInfo file in dir.GetFiles()){
			
			if( file.Name.Contains("meta") == false ){
				
				Debug.Log("---- Adding Loop " + file.Name +" to layer " + dir.Name );	
				addLoop( file, loopIndex );
				loopIndex++;
			}
		}
		
		gameObject.AddComponent("AudioSource");
		
	}
	
	public void addLoop( System.IO.FileInfo file, int index){
		
		// Resources.Load takes a path relative to a Resources folder with no file extension, so
		// the extension is stripped.
		string clipPath = resourcePath+"/"+removeExtension(file.Name);
		AudioClip ac = (AudioClip)Resources.Load(clipPath, typeof(AudioClip));
		
		loops[index] = ac;
		
	}
	
	public void play(){
			
		Debug.Log( layerName + " has been commanded to play (current music infection : "+ musicMan.infection + ", start threshold : " + infectionThreshold + ")");
		
		// A non-null clip marks the layer as started, and then only the end threshold matters; an
		// end threshold of 0 means the layer never stops. Stopping clears chaining and looping, so
		// the current clip plays out.
		if( audio.clip != null ){
			Debug.Log( layerName + " is already playing");
			
			if( musicMan.infection >= endInfectionThreshold && endInfectionThreshold != 0 ){
				Debug.Log( layerName + " is stopping (current music infection : "+ musicMan.infection + ", end threshold : " + endInfectionThreshold + ")");
				chainingLoopsRandomly = false;
				audio.loop = false;
			}	
		} else { 
			if( musicMan.infection < infectionThreshold ){
				
					Debug.Log( layerName + " is waiting for infection to progress");
				
			} else {
				
				// With several clips only the flag is set, and Update starts the first clip once
				// Time.time reaches nextTime, which is 0 until a clip has been chained.
				if( nbLoops > 1 ){
					chainingLoopsRandomly = true;
				} else if( nbLoops > 0 ){
						audio.clip = loops[0];
						audio.loop = true;
						audio.volume = layerVolume;
						
						curBarLength = getClipBarLength( loops[nextLoopIndex] );
						parentTrack.sendTick(layerName);
						audio.Play();	
						Debug.Log( layerName + " is now playing " + audio.clip.name + " as a loop");
				} else {
					Debug.Log( layerName + " contains no loops.");
				}
		
			}
		}
	}
	
	public void playNextLoop(){
		// Clip names split on underscores: the first part is the theme and the second is the loop
		// number.
		UnityScript.Lang.Array loopName = (UnityScript.Lang.Array)loops[nextLoopIndex].name.Split('_');
		curTheme = loopName[0] as string;
		curLoop = loopName[1] as string;
		
		curBarLength = getClipBarLength( loops[nextLoopIndex] );

		audio.clip = loops[nextLoopIndex];
		audio.volume = layerVolume;
		
	    Debug.Log( layerName + " is now playing loop #"+ nextLoopIndex + " (" + loops[nextLoopIndex].name + " - " + curBarLength + "bars)");
							
		parentTrack.sendTick(layerName);
		audio.Play();
		// After the last clip the index wraps to 1, so clip 0 is played only on the first pass.
		nextLoopIndex = nextLoopIndex >= (nbLoops - 1) ? 1 :  nextLoopIndex + 1;
	
	}
	
	 public int getClipBarLength (AudioClip clip ){
		
		// Rounds the clip length to whole four-beat bars, so a 4.1 s clip at 120 BPM (2 s bars)
		// counts as 2 bars.
		float clipLength = clip.samples * 1.0f / clip.frequency * 1.0f;
		float beatLength = 60 / tempo;
		float barLength = 4 * beatLength;
		int returnedClipLength = (int) Mathf.Round(clipLength/barLength);

		parentTrack.testLayerLength(layerName, returnedClipLength);		
		return returnedClipLength;
	}

	
	/// <summary>
	/// Draws random indices until one fits: before any loop has been chained only loop number "1"
	/// is accepted, and afterwards only the other numbers are.
	/// </summary>
	public int chooseNextLoop(){
		
		bool choiceFlag = false;
		int i = 0;
		UnityScript.Lang.Array parsedName = null;
		string theme = null;
		string loopNumberString = null;
		
		while( !choiceFlag ){
					
			i = (int) Mathf.Floor(Random.value * nbLoops);
		
			parsedName = (UnityScript.Lang.Array)loops[i].name.Split('_');
			theme = parsedName[0] as string;
			loopNumberString = parsedName[1] as string;
			
			if( ( curLoop == "" && loopNumberString == "1" ) || (curLoop != "" && loopNumberString != "1") ){
				
				choiceFlag = true;
			} else {
				Debug.Log(layerName + " : " + loopNumberString + " not chosen");
			}
		}
		
		Debug.Log(layerName + " : " + loopNumberString + " chosen");
		return i;
	}
	
	public void onBar(int nbBar){
	
		if( nbLoops < 1 || audio.clip == null) return;
		// At bar 0 and at every curBarLength-th bar after it, the step position in the loop
		// restarts at 0.
		if( nbBar == 0 || (nbBar  % curBarLength) == 0 ){
			curStepInLoop = 0;
		}
	}
	
	public void onStep(int nbStep){
		
		int samples = (int)(curStepInLoop * 60 / tempo * 44100);
		
	curStepInLoop++;
	}
	
	public void setVolume(float newVol){
		if( newVol == audio.volume )
			return;
		Debug.Log(layerName + " changing volume to " + newVol);
		audio.volume = newVol;
		rememberVolume();
	}
	
	public void rememberVolume(){
		
		layerVolume = audio.volume;
	}
	
	public void fadeVolume(float newVol, float time){
		
		// Names rememberVolume as the per-update callback, so layerVolume can follow the fade and
		// a clip started mid-fade takes the current level.
		iTween.AudioTo(
			gameObject, 
			new Hashtable(){
				{"volume", newVol},
				{"time", time},
				{"onUpdate", "rememberVolume"}
			});
	}
	
	public string removeExtension( string fileName){
		
		int lastDot = fileName.LastIndexOf(".");
		
		return fileName.Substring(0, lastDot);
	}
}
