/*
 * Activates the assigned object on every frame that the Return key is held down.
 */
using System;
using UnityEngine;

[Serializable]
public class GoEnable : MonoBehaviour
{
    public GameObject theobj;

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        if (Input.GetKey(KeyCode.Return)) theobj.active = true;
    }

    public virtual void Main()
    {
    }

}
