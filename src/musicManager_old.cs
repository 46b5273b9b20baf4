/*
 * Builds and mixes music tracks from folders on disk. Start creates a child object holding a
 * musicTrackManager for each subfolder of Assets/Resources/musicPath whose name lacks "svn". play
 * starts every track at globalVolume and mutes the one named trackObject_infected. Each frame,
 * infection is derived from the camera's health value, beat analysis runs once started, and a
 * tempo-paced step clock broadcasts onBar and onStep, whose handler here calls mixUp to fade the
 * infected track against all the others.
 */
using UnityEngine;

[System.Serializable]
public class musicManager_old : MonoBehaviour {
	
	public string musicPath;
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
	
	public float rmsValue;
    public float dbValue;
    public float pitchValue;

	private float[] samples; // audio samples
	private float[] spectrum; // audio spectrum
	public AudioSource beatSource;
	private CameraGeneral cameraGeneralComponent;
	
	
	private float stepLength;
	private int curStep;
	private int curBar;
	
	public musicManager_old(){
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
		
		Debug.Log("Music folder : " + musicPath);
		
		// The folder is read through System.IO, relative to the process working directory.
		System.IO.DirectoryInfo D = new System.IO.DirectoryInfo("Assets/Resources/"+musicPath);
		
		foreach ( System.IO.DirectoryInfo dir in D.GetDirectories()){
			
			Debug.Log("Adding Track " + dir.Name);
			
			if( !dir.Name.Contains("svn") )
				addTrack( dir );
		}
		
		stepLength = 60 / tempo;
	}
	
	// Update is called once per frame
	public void Update () {
		infection = infectionRatio*(1-cameraGeneralComponent.healthPercent);	
		
		// allTheTime is set only when infection exceeds 1, and nothing here clears it.
		if ( infection > 1 ){
			infection = 1;
			allTheTime = true;
		}
		
		if( beatStarted )
			analyzeBeat();
		
		// No playing flag gates this clock, so steps run from the first frame, with step n firing
		// at n*60/tempo seconds.
		if( Time.time >= (curStep*60/tempo)){
			clockStep();	
		}
	}
	
	public void addTrack( System.IO.DirectoryInfo dir ){
		
		// Child objects are named trackObject_ plus the folder name, which play and mixUp match
		// against trackObject_infected.
		GameObject trackObject = new GameObject("trackObject_"+dir.Name);
		trackObject.transform.parent = this.gameObject.transform;
		trackObject.AddComponent("musicTrackManager");
		musicTrackManager track = (musicTrackManager) trackObject.GetComponent(typeof(musicTrackManager));
		
		track.init(musicPath, dir);
	}
	
	public void play(){
		
		Debug.Log("MUSICMAN MIXIN' IT UP BITCHES");
		
		foreach (Transform track in gameObject.transform ){
			
			musicTrackManager trackComp = (musicTrackManager) track.GetComponent(typeof(musicTrackManager));
			
			// Each track gets its volume before it starts, and the infected track is muted only
			// after play.
			trackComp.setVolume(globalVolume);
			trackComp.play();
		
			if( track.name  == "trackObject_infected" )
				trackComp.setVolume(0);
				
			
		}	
		
	}
	
	public void mixUp(){
		
		float volNormal = 0;
		float volInfected = 0;
		float r = Random.value;
		
		if(beatStarted){
			volNormal = 0;
			volInfected = volInfectedGlobal = 1;
		} else {
			// One random draw sets both volumes to 0 or 1, so with infection 0.3 the infected
			// track comes in on about 30% of steps.
			volNormal	= (r < infection)?0:1;
			volInfected	= (r < infection)?1:0;
			volInfectedGlobal= volInfected;
		}
		
		foreach (Transform track in gameObject.transform ){
			
			
			musicTrackManager trackComp = (musicTrackManager) track.GetComponent(typeof (musicTrackManager));
			
			if( track.name  == "trackObject_infected" )
				trackComp.fadeVolume(volInfected, fadeTime);
			else
				trackComp.fadeVolume(volNormal, fadeTime);
		}
	}
	
	public void startBeatAnalysis( musicLayerManager layerMan){
		
			beatStarted = true;
			beatSource = layerMan.audio;
			
			samples = new float[qSamples];
			spectrum = new float[qSamples];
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
        
		// Converts frequencies to bin indices, with 512 bins taken to cover 0 to 24000 Hz; 6000 Hz
		// maps to bin 128, and with the defaults the bass band is bin 0 alone.
		int xOverSamples = (int)(qSamples * xOverFreq / 24000);
		int loFreqSamples = (int)(qSamples * loFreq / 24000);
		int hiFreqSamples = (int)(qSamples * hiFreq / 24000);
		
		float totalFreq = 0;
		
		for(int i = loFreqSamples; i < xOverSamples; i++){
           totalFreq += spectrum[i] ;
        }
		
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
}
