/*
 * On creation, adds 5 to the camera's world health and plays a birds sound prefab as a child.
 * TreeHit tints every material a fixed red, applies 5 world damage and swaps the birds sound for a
 * crow sound. Unlike Tree, it never removes the hit tree.
 */
using UnityEngine;
[System.Serializable]
public class TreeScript : MonoBehaviour
{
    public PlayerScript player;
    private Material mat;
    public GameObject soundFxObj;
    private CameraGeneral cam;
    public virtual void Awake()
    {
        cam = (CameraGeneral)GameObject.Find("FPSCamera").GetComponent(typeof(CameraGeneral));
        cam.worldHealth += 5;
    }
    public virtual void Start()
    {
        attachSound("soundFx_birds");
    }
    public virtual void TreeHit()
    {
        // renderer.materials gives this renderer its own material instances, so other objects
        // sharing the materials keep their colour.
        Material[] matArray = renderer.materials;
        for (var i = 0; i < matArray.Length; i++)
        {
            if(matArray[i].color != new Color(0.81960785f, 0.07450981f, 0.15294118f))
                matArray[i].color = new Color(0.81960785f, 0.07450981f, 0.15294118f);
        }
        cam.DamageWorld(5);
        detachSound();
        attachSound( "soundFx_crow");
            
    }
    public virtual void attachSound(string prefabPath)
    {
        GameObject prefab = (GameObject)Resources.Load(prefabPath, typeof(GameObject));
        soundFxObj = (GameObject)Instantiate(prefab, transform.position, transform.rotation);
        // The sound object is parented to the tree, so it follows it and is destroyed along with
        // it.
        soundFxObj.transform.parent = gameObject.transform;
        
    }
    public virtual void detachSound()
    {
        Destroy(soundFxObj);
        
    }
}
