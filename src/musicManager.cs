/*
 * Drives the game's music from the player's health. Each frame, infection is derived from the
 * camera's health value, and while playing, a tempo-paced step clock broadcasts onBar and onStep
 * to this object and its children. Its own onStep calls mixUp, which fades between the healthy and
 * infected playlists, either at random weighted by infection or fully to infected once beat
 * analysis runs. Win, lose and fade-out calls set a cinematic flag that blocks mixUp until
 * fadeAllIn clears it.
 */
using UnityEngine;


[System.Serializable]
public class musicManager : MonoBehaviour {
	
	public float globalVolume;
	public float tempo;
	public float fadeTime;
	public float infection;
	public float infectionRatio;
	public float volInfectedGlobal;
	public bool allTheTime;
	
	
	// Beat Analysis
	public bool beatStarted;
	public int qSamples; // array size
    public float refValue; // RMS value for 0 dB
    public float threshold; // minimum amp value to analyze   
    public float averageAmp;
	public float bassAmp;
	public float treblesAmp;
	public float loFreq;
	public float xOverFreq;
	public float hiFreq;
	
	private float[] samples; // audio samples
	private float[] spectrum; // audio spectrum
	public AudioSource beatSource;
	private CameraGeneral cameraGeneralComponent;
	private playlistManager music_infected;
	private playlistManager music_healthy;
	
	private bool playing;
	private float stepLength;
	private int curStep;
	private int curBar;
	
	private float volNormal;
	private float volInfected;
	private bool allowMixUp;
	private bool cinematic;
	
	public musicManager(){
		globalVolume = 1;
		fadeTime = 0.5f;
		infectionRatio = 2;
		qSamples = 512;
        refValue = 0.1f;
        threshold = 0.02f;
		loFreq = 30;
        xOverFreq = 60;
        hiFreq = 6000;
	}
	// Use this for initialization
	public void Start () {
		cameraGeneralComponent = (CameraGeneral) GameObject.Find("FPSCamera").GetComponent(typeof(CameraGeneral));
		
		music_healthy = (playlistManager)GameObject.Find("music_healthy").GetComponent(typeof(playlistManager));
		music_infected = (playlistManager)GameObject.Find("music_infected").GetComponent(typeof(playlistManager));
		music_infected.setVolume(0);
		
		
	}
	
	// Update is called once per frame
	public void Update () {
		// With infectionRatio 2 and healthPercent 0.75, infection is 0.5; it reaches 1 at half
		// health.
		infection = infectionRatio*(1-cameraGeneralComponent.healthPercent);	
		
		if ( infection >= 1 ){
			infection = 1;
			// updateSequences runs only on the first frame infection hits 1, because allTheTime is
			// set right after.
			if( ! allTheTime)
				music_infected.updateSequences("3","4");
				
			allTheTime = true;
		}
		
		if( beatStarted )
			analyzeBeat();
		
		// Step n is due at n*60/tempo seconds of game time, so at 120 BPM a step fires every 0.5
		// s.
		if( Time.time >= (curStep*60/tempo) && playing){
			clockStep();	
		}
	}
	
	public void play(){
		
		Debug.Log("MUSICMAN MIXIN' IT UP BITCHES");
		
		playing = true;

		music_healthy.play();
		music_infected.play();					
		
	}
	
	public void mixUp(){
// USING PLAYLISTS
		
		float r = Random.value;
		
		if(cinematic)
			return;
		if(!allowMixUp)
			return;
		
		if(beatStarted){
			volNormal = 0;
			volInfected = volInfectedGlobal = 1;
		} else {
			// One random draw decides both volumes, so exactly one playlist is up; with infection
			// 0.3, the infected playlist wins on about 30% of steps.
			volNormal	= (r < infection)?0:1;
			volInfected	= (r < infection)?1:0;
			volInfectedGlobal= volInfected;
		}

		music_healthy.fadeVolume(volNormal*globalVolume, fadeTime);
		music_infected.fadeVolume(volInfected*globalVolume, fadeTime);	
	}
	
	public void startBeatAnalysis(){
		
			Debug.Log("starting beat analysis");
			beatStarted = true;
			beatSource = music_infected.audio;
			
			samples = new float[qSamples];
			spectrum = new float[qSamples];
	}
	
	public void loopStarted(string trackName, string clipName){
		
		Debug.Log(trackName + " started playing " + clipName);
		
		// Mixing stays off until the healthy playlist plays something other than its intro, and
		// beat analysis starts when the infected beat loop begins.
		if(trackName == "music_healthy" && clipName != "healthy_intro")
			allowMixUp = true;
		else if( trackName == "music_infected" && clipName == "infected_beat_loop"){
			if( !beatStarted )
			startBeatAnalysis();
		}
	}
	
	public void analyzeBeat(){
		
	// Samples
		
		beatSource.GetOutputData(samples, 0);
		 
        float sum = 0;
		
        for(int i = 0; i < qSamples; i++){
            sum += Mathf.Abs(samples[i]);
        }
        
        averageAmp =  sum/ qSamples;
		
	// Spectrum
		
		beatSource.GetSpectrumData(spectrum, 0, FFTWindow.BlackmanHarris);
        
		// Maps frequencies to bin indices, taking qSamples bins to span 0 to 24000 Hz; with the
		// defaults, 6000 Hz is bin 512*6000/24000 = 128.
		int xOverSamples = (int)(qSamples * xOverFreq / 24000);
		int loFreqSamples = (int)(qSamples * loFreq / 24000);
		int hiFreqSamples = (int)(qSamples * hiFreq / 24000);
		
		float totalFreq = 0;
		
		for(int i = loFreqSamples; i < xOverSamples; i++){
           totalFreq += spectrum[i] ;
        }
		
		// With the defaults 30 Hz maps to bin 0 and 60 Hz to bin 1, so this averages one bin.
		bassAmp = totalFreq / (xOverSamples - loFreqSamples);
		
		totalFreq = 0;
		for(int i = xOverSamples; i < hiFreqSamples; i++){
           totalFreq += spectrum[i] ;
        }
		
		treblesAmp = totalFreq / (hiFreqSamples - xOverSamples);
	}
	
	public void clockStep(){
		// Every fourth step starts a bar, and onBar is sent before that step's onStep.
		if ( curStep % 4 == 0  ){
			BroadcastMessage("onBar", curBar);
			curBar++;
		}
		
		BroadcastMessage("onStep", curStep);
		
		curStep++;
	}
	
	public void onBar(int nbBar){
	}
	
	public void onStep(int nbTime){
		mixUp();
	}
	
	public void onLose(){
		Debug.Log("LOSING MUSIC");
		cinematic = true;
		music_healthy.fadeVolume(0, 2);
		music_infected.fadeVolume(globalVolume, 2);
	}
	
	public void onWin(){
		Debug.Log("WINNING MUSIC");
		cinematic = true;
		music_healthy.fadeVolume(globalVolume, 2);
		music_infected.fadeVolume(0, 2);
	}
	
	public void fadeAllOut(float fadeTime){
		cinematic = true;
		music_healthy.fadeVolume(0, fadeTime);
		music_infected.fadeVolume(0, fadeTime);
	}
	
	/// <summary>
	/// Restores the volumes last chosen by mixUp and re-enables mixing.
	/// </summary>
	public void fadeAllIn(float fadeTime){
		cinematic= false;
		allowMixUp = true;
		music_healthy.fadeVolume(volNormal*globalVolume, fadeTime);
		music_infected.fadeVolume(volInfected*globalVolume, fadeTime);	
	}
}
