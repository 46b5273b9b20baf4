/*
 * Turns a tile through a series of red materials, one every 10 seconds once EvolveTile starts it,
 * and deactivates the tile after the last one. When the flyover reports winning, it steps the
 * materials back every 5 seconds until the default tile is restored. Awake looks up the camera,
 * music manager, player and flyover, and loads the materials and the infection clip from
 * Resources. Each forward step may also play a pitched infection sound near the player; iTween
 * fades it, and its oncomplete messages chain playInfectionFX to Out and then to FadedOut.
 */
using System.Collections;
using UnityEngine;
[System.Serializable]
public class Touched : MonoBehaviour
{
    private CameraGeneral cam;
    private musicManager musicMan;
    private bool fell;
    private float lastTime;
    private int infect;
    private int currentMat;
    private Material[] matArray = new Material[14];
    private bool firstTime;
    public float timeCalc;
    public Transform player;
    private j gopath;
    private bool goRevert;
    private Material defaultMat;
    private bool hasChanged;
    private bool goFade;
    private bool fadeDown;
    private float setVolume;
    private int daStage;
    private float fadeTime = 2;
    private AudioClip infectionClip;
    private int myInfectionStage;
    private bool yeahGo;
    public virtual void Awake()
    {
        this.enabled = true;
        cam = (CameraGeneral)GameObject.Find("FPSCamera").GetComponent(typeof(CameraGeneral));
        musicMan = (musicManager)GameObject.Find("musicMan").GetComponent(typeof(musicManager));
        player = GameObject.Find("Player").transform;
        matArray[0] = (Material)Resources.Load("DefaultRed", typeof(Material));
        matArray[1] = (Material)Resources.Load("DefaultRed1", typeof(Material));
        matArray[2] = (Material)Resources.Load("DefaultRed2", typeof(Material));
        matArray[3] = (Material)Resources.Load("DefaultRed3", typeof(Material));
        matArray[4] = (Material)Resources.Load("DefaultRed4", typeof(Material));
        matArray[5] = (Material)Resources.Load("DefaultRed5", typeof(Material));
        matArray[6] = (Material)Resources.Load("DefaultRed6", typeof(Material));
        defaultMat = (Material)Resources.Load("DefaultTile", typeof(Material));
        infectionClip = (AudioClip)Resources.Load("fx_infection1", typeof(AudioClip));
        gopath = (j)GameObject.Find("Flyover").GetComponent(typeof(j));
        // The component disables itself after the lookups, so Update runs only once something
        // enables it again.
        this.enabled = false;
        
    }
    public virtual void Update()
    {
        if(!gopath.winning)
        {
            // Index 6 is the last loaded red. After it is applied, currentMat is 7, and the next
            // frame deactivates the tile.
            if(currentMat > 6)
                gameObject.active = false;
            // firstTime is set by EvolveTile and puts the first material on in the next frame
            // instead of after 10 seconds.
            if(!firstTime)
                timeCalc = Time.time - lastTime;
            else
                timeCalc = 10;
            if(timeCalc >= 10)
            {
                firstTime = false;
                renderer.material= matArray[currentMat];
                currentMat += 1;
                infect += 1;
                playInfectionFX(infect);
                lastTime = Time.time;
                
                
                   
            }
        }
        else
        {
            if(hasChanged)
            {
                // currentMat counts the reds applied, so each step shows the one before the last;
                // once none is left the default material is restored and reverting stops.
                if(currentMat < 2)
                {
                    renderer.material= defaultMat;
                    goRevert = true;
                }
                timeCalc = Time.time - lastTime;
                if((timeCalc >= 5) && !goRevert)
                {
                    infect -= 1;
                    // This shows the material one below the current one. With currentMat 5 (index
                    // 4 on screen), it shows index 3 and leaves currentMat at 4.
                    renderer.material= matArray[currentMat - 2];
                    currentMat -= 1;
                    
                    lastTime = Time.time;
                    
                }
            }
        }
    }
    public virtual void EvolveTile(bool fall)
    {
        hasChanged = true;
        cam.DamageWorld();
        firstTime = true;
        // A falling tile starts at stage 4, so it shows indexes 4, 5 and 6 before deactivating;
        // otherwise all seven reds are shown from index 0.
        if(fall)
        {
            fell = true;
            infect = 4;
            currentMat = 4;
        }
        else
        {
            fell = false;
            infect = 0;
            currentMat = 0;
        }
    }

    public virtual void playInfectionFX(int infectionStage)
    {
        // compare with amount of infection
        if(musicMan.infection < 0.4f)
        {
            
            
            // Random.Range with ints excludes the upper bound and gives 0 to 3, so the sound is
            // tried on one step in four.
            var temp=  Random.Range(0,4);
            if(temp>=3)
            {
                myInfectionStage = infectionStage;
                fadeTime = 2;
                
                // The AudioSource is added on first use, set up once with the infection clip, and
                // then reused by later steps.
                if(!audio)
                {
                    gameObject.AddComponent(typeof(AudioSource));
                    audio.playOnAwake = false;
                    audio.priority = 256;
                    audio.clip = infectionClip;
                }
                daStage = infectionStage;
                var distToPlayer = Vector3.Distance(player.position, transform.position);
                // The sound plays only when the player is within 17 units, but the stage is
                // recorded either way.
                if(distToPlayer <= 17)
                {
                    audio.time = Random.value* audio.clip.length;
                    audio.volume = 0;
                    // Pitch falls as the stage rises: stage 1 plays at about 0.857 and stage 6 at
                    // about 0.143.
                    audio.pitch = 1 - (daStage * 1.0f / 7);
                    audio.Play();
                    // Fades in to 0.15 over fadeTime seconds, after which iTween sends the Out
                    // message to this object.
                    iTween.AudioTo(gameObject, new Hashtable { {"volume", 0.15f}, {"time", fadeTime}, {"oncomplete", "Out"} });
                }
            }   
        }
    }

    public virtual void Out()
    {
        // The clip is stopped once the delayed fade to zero has ended.
        iTween.AudioTo(gameObject, new Hashtable { {"volume", 0.0f}, {"delay", Random.value * (1 + daStage)}, {"time", fadeTime}, {"oncomplete", "FadedOut"} });
    }

    public virtual void FadedOut()
    {
        audio.Stop();
        
        // At stage 6 the source is also disabled after it stops.
        if(myInfectionStage== 6)
        audio.enabled = false;
    }
    
}
