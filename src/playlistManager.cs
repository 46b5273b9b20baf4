using System.Collections;
using UnityEngine;
using UnityScript.Lang;
/// <summary>
/// Plays clips by index strings, an intro part once and then a main part in order or at random,
/// timed in bars of the tempo.
/// </summary>
[System.Serializable]
public class playlistManager : MonoBehaviour
{
    // the sound source
    public AudioClip[] audioClips;
    
    // the process order
    public bool playInSequence;
    
    // the random sequence string
    public string introSequence;
    public string mainSequence;
    private musicManager musicMan;
    private bool playing;
    private float tempo;   
    
    Array introStringArray;
    Array mainStringArray;
    Array totalStringArray;
    public bool doesSequenceLoop;
    
    
    private  float audioTimer ;
    private  float timerOffset ;
    
    private  int currentClip ;
    
    
    // default editor values
    public playlistManager()
    {
        playInSequence = true;
        doesSequenceLoop = true;
    }

    public virtual void Start()
    {
        // Requires a scene object named "musicMan" carrying musicManager; the tempo is read once
        // here, so later tempo changes are not seen.
        musicMan = (musicManager)GameObject.Find("musicMan").GetComponent(typeof(musicManager));
        
        tempo = musicMan.tempo;
        
        
        if(mainSequence.Length == 0)
            Debug.LogError("Main Sequence must contain at least one number", transform);
            
        updateSequences(introSequence, mainSequence);
        
    }
    
    public virtual void Update()
    {
    
        // every loop
        if(!(audioTimer + timerOffset >= Time.time) && playing)
        {
            // In random mode with no intro entries, the clip is picked again each loop from the
            // whole list.
            if(!playInSequence && introStringArray.length == 0)
                currentClip = Random.Range(0, totalStringArray.length);
                
            // An entry holding a dot is a pause in seconds rather than a clip index, for example
            // "2.5" waits 2.5 seconds.
            if(((string)totalStringArray[currentClip]).Contains("."))
            {
                
                timerOffset = UnityBuiltins.parseFloat((string)totalStringArray[currentClip]);
                
            }
            else
            {
                
                audio.clip = audioClips[UnityBuiltins.parseInt((string)totalStringArray[currentClip])];
                var clipLength= getClipBarLength(audio.clip); 
                // The wait is the rounded bar count converted back to seconds, so the next step
                // lands on a bar boundary even if the clip is slightly longer or shorter.
                timerOffset = getLoopLength(clipLength);
                Debug.Log(gameObject.name+" - current clip length : "+audio.clip.length+" - waiting "+timerOffset+"("+clipLength+" bars)");
                audio.Play();
            }
            Debug.Log(gameObject.name+" - clip is "+totalStringArray[currentClip]+" in sequence number "+currentClip);
            
            // Only a clip entry is reported; a pause entry names no clip.
            if(!((string)totalStringArray[currentClip]).Contains("."))
            musicMan.loopStarted(this.gameObject.name, audioClips[UnityBuiltins.parseInt((string)totalStringArray[currentClip])].name);
            
            if(playInSequence)
            // - play in predefined sequence
            {
                if(totalStringArray.length > currentClip+1)
                    currentClip++;
                else
                {
                    // Looping skips the intro, so the intro entries play only once; otherwise the
                    // last entry plays out and the playlist stops.
                    if(doesSequenceLoop)
                        currentClip =introStringArray.length;
                    else
                        playing = false;
                }
                    
                
            }
            else
            // - random of the second  half
            {
                // In random mode the intro plays in order first, then a random main entry is
                // chosen each loop.
                if(currentClip < introStringArray.length-1)
                {
                    // - if need to execute an intro before I can go loop
                    currentClip++;
                    
                }
                else
                    currentClip = Random.Range(introStringArray.length, totalStringArray.length);
            }
            
            audioTimer = Time.time;
            
        }
    }

    public virtual void updateSequences(string introSeq, string mainSeq)
    {
        // Both strings are split on commas only, so "0,1,2" gives three entries, and an empty intro
        // gives none; updating restarts at the first entry.
        introStringArray = (Array) introSeq.Split( new char[]{','}, System.StringSplitOptions.RemoveEmptyEntries);
        mainStringArray = (Array) mainSeq.Split( new char[]{','});
        totalStringArray = introStringArray.Concat(mainStringArray);
            
        Debug.Log(gameObject.name+" - updating sequences - intro : "+introStringArray+", main : "+mainStringArray);
        currentClip = 0;
        
    }
    
    
    public virtual void play()
    {
        playing= true;
        
    }
    
    public virtual void stop()
    {
        playing = false;
        audio.Stop();
        
    }
       
    
    public virtual void setVolume(float newVol)
    {
        // set local volume for a given layer
        
        audio.volume = newVol;
        
        
    }
    
    public virtual void fadeVolume( float newVol,  float time)
    {
         
        iTween.AudioTo( gameObject,  new Hashtable { {"volume", newVol}, {"time", time} });
        
        
    }
    
    public virtual int getClipBarLength(AudioClip clip)
    {
        // tempo == beat per minute
        var clipDuration = clip.samples * 1f / clip.frequency * 1f; // taille du clip
        var oneHit = 60f / tempo; // duré Ed'un hit (clap)
        var oneBar = 4 * oneHit; // durée d'une mesure
        
        // At 120 bpm a bar is 4 * 0.5 = 2 s, so an 8.1 s clip rounds to 4 bars.
        return (int)Mathf.Round(clipDuration/oneBar);
    }
    
    
    public virtual float getLoopLength(int nbBars)
    {
        // what is the duration of x bars in seconds, depending on the tempo
        var loopTime = nbBars * 4* 60f / tempo;
        return loopTime;
    }
    
    
}
