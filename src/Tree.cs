/*
 * On creation, adds 5 to the camera's world health and plays a birds sound prefab as a child.
 * TreeHit tints every material a fixed red, applies 5 world damage, swaps the birds sound for a
 * crow sound and starts a countdown. Update destroys the tree 45 seconds after the last hit.
 */
using UnityEngine;
[System.Serializable]
public class Tree : MonoBehaviour
{
    public PlayerScript player;
    private Material mat;
    public GameObject soundFxObj;
    private CameraGeneral cam;
    private float timer;
    private bool goTimer;
    public virtual void Awake()
    {
        cam = (CameraGeneral)GameObject.Find("FPSCamera").GetComponent(typeof(CameraGeneral));
        cam.worldHealth += 5;
    }
    public virtual void Start()
    {
        attachSound("soundFx_birds");
    }
    public virtual void Update()
    {
        if(goTimer)
        {
            var timerDelay = Time.time - timer;
            if(timerDelay >= 45)
                Destroy(gameObject);
        }
    }
    public virtual void TreeHit()
    {
        // renderer.materials gives this renderer its own material instances, so the tint does not
        // reach other objects that share the materials.
        Material[] matArray = renderer.materials;
        for (var i = 0; i < matArray.Length; i++)
        {
            if(matArray[i].color != new Color(0.81960785f, 0.07450981f, 0.15294118f))
                matArray[i].color = new Color(0.81960785f, 0.07450981f, 0.15294118f);
        }
        cam.DamageWorld(5);
        // A further hit resets this time and so restarts the 45-second countdown.
        timer = Time.time;
        goTimer = true;
        // The current sound child is destroyed before the crow is attached, so a tree holds at
        // most one sound object.
        detachSound();
        attachSound( "soundFx_crow");
            
    }
    public virtual void attachSound(string prefabPath)
    {
        GameObject prefab = (GameObject)Resources.Load(prefabPath, typeof(GameObject));
        soundFxObj = (GameObject)Instantiate(prefab, transform.position, transform.rotation);
        soundFxObj.transform.parent = gameObject.transform;
        
    }
    public virtual void detachSound()
    {
        Destroy(soundFxObj);
    }
}
