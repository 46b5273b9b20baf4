/*
 * Builds one child object with a musicLayerManager for each subdirectory of a track folder, then
 * forwards play, volume and fade calls to every child. init has to run first because it sets
 * musicMan and resourcePath, which the other methods use. Layers report their bar length through
 * testLayerLength, and the longest becomes the master. When the master reports a tick through
 * sendTick, every layer is played again.
 */
using System.IO;
using UnityEngine;

[System.Serializable]
public class musicTrackManager : MonoBehaviour
{
    public musicManager musicMan;

    // string path
    public string resourcePath; 

    // track Name
    public string trackName;
    /// <summary>
    /// This is set by testLayerLength, and sendTick relies on it being set before the first tick.
    /// </summary>
    public musicLayerManager longestLayer;
    public int longestLayerBarLength ;
    
    
    public virtual void Start()
    {

    }

    public virtual void Update()
    {

    }
    // play all the layers
    public virtual void play()
    {
        foreach (Transform child in transform)
        {
            musicLayerManager manager = (musicLayerManager)child.GetComponent (typeof(musicLayerManager));
            manager.play();
           
            
            
            
        }
    }
    
    
    public virtual void setVolume(float newVol)
    {
        // set volume for all the layers, scaled by the global volume
        var globalVolume = musicMan.globalVolume;
        foreach (Transform child in transform)
        {
            musicLayerManager manager = (musicLayerManager)child.GetComponent (typeof(musicLayerManager));
            // For example, newVol 0.5 with a global volume of 0.8 sets each layer to 0.4.
            manager.setVolume(newVol * globalVolume);
        }
        
        
    }
    
    public virtual void fadeVolume( float newVol,  float time)
    {
         
        var globalVolume = musicMan.globalVolume;
        foreach (Transform child in transform)
        {
            musicLayerManager manager = (musicLayerManager)child.GetComponent (typeof(musicLayerManager));
            // The target is scaled the same way as in setVolume, and the duration is passed
            // through unchanged to each layer.
            manager.fadeVolume(newVol * globalVolume , time);
        }
        
        
    }
    
    public virtual void init( string path,  System.IO.DirectoryInfo dir)
    {
        // The mix values come from the musicManager on the musicMan object, as the layers' tempo does.
        musicMan = (musicManager)GameObject.Find("musicMan").GetComponent(typeof (musicManager));        



                // For example, path "Music" and folder "Track1" give "Music/Track1", which each
                // layer then receives in addLayer.
                resourcePath = path + "/" + dir.Name;
        
        
        trackName = dir.Name;
        DirectoryInfo[] tracks = dir.GetDirectories();
        for(var i=0; i<tracks.Length; i++) {
            Debug.Log("-- Adding Layer "+tracks[i].Name+" to track "+dir.Name);
            // Subdirectories whose names contain svn are skipped, though the log line above still
            // reports them.
            if(!tracks[i].Name.Contains("svn"))
            addLayer(tracks[i]);
        
        }
    }
    
    
    

    public virtual void addLayer( System.IO.DirectoryInfo dir)
    {
        var layerObject = new GameObject("layerObject_"+dir.Name);
        layerObject.transform.parent = transform;
        // The layer is parented first and its component added by name, then it is initialised with
        // the resourcePath already set by init.
        layerObject.AddComponent("musicLayerManager");
        musicLayerManager layerManager = (musicLayerManager)layerObject.GetComponent(typeof(musicLayerManager));
        layerManager.init(resourcePath, dir);
    }
    
    
    
    /// <summary>
    /// / layers methods
    /// </summary>
    /// 
    
    
    
    public virtual musicLayerManager getLayer(string layerName)
    {
        foreach (Transform child in transform)
        {
            Debug.Log( (musicLayerManager)child.gameObject.GetComponent (typeof(musicLayerManager)));




            // This is a linear search over the direct children that returns the first exact name
            // match, or null when none matches.
            if (((musicLayerManager)child.gameObject.GetComponent (typeof(musicLayerManager))).layerName == layerName)
            {
                
                
                return (musicLayerManager)child.gameObject.GetComponent (typeof(musicLayerManager));
               
            }
            
        }
        return null;
        
    }
    
    // combien de temps dure une mesure
    public virtual void testLayerLength(string layerName, int layerLength)
    {
        // The comparison is strict, so ties keep the earlier layer; lengths reported as 4, 8, 8
        // make the second layer the master. Any positive length beats the starting value of 0.
        if(layerLength > longestLayerBarLength)
        {
            longestLayer= getLayer(layerName);
            longestLayerBarLength = layerLength;
            Debug.Log(layerName +" is now the master layer");
            
        }
        
        
    }
    
    public virtual void sendTick(string layerName)
    {
        if(layerName.Contains("beat"))Debug.Log( "roll dat beat bitch !");
        // Ticks from layers other than the master are ignored, so the whole track restarts only
        // when the longest layer loops.
        if(layerName ==longestLayer.layerName)
        {
            
            Debug.Log("master layer looping");
            
            play();
        }
        
        
    }
    
    public virtual void playTrack()
    {
        
        
    }
    
    
}
