/*
 * Restarts this object's default animation whenever it stops and lifts the object to y = 1
 * whenever it sits exactly at y = 0. Objects named "Big(Clone)" are held at a uniform scale of 74.
 */
using System;
using UnityEngine;

[Serializable]
public class LoopAni : MonoBehaviour
{
    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        if (!animation.isPlaying)
        {
            animation.Play();
            if (gameObject.name == "Big(Clone)") transform.localScale = new Vector3(74, 74, 74);
        }
        if (transform.position.y == 0)
        {
            Vector3 position = transform.position;
            position.y = 1;
            transform.position = position;
        }
        if (gameObject.name == "Big(Clone)") transform.localScale = new Vector3(74, 74, 74);
    }

    public virtual void LateUpdate()
    {
        // LateUpdate runs after the frame's animation step, so the scale of 74 set here is the one
        // that gets rendered.
        if (gameObject.name == "Big(Clone)") transform.localScale = new Vector3(74, 74, 74);
    }

    public virtual void Main()
    {
    }

}
