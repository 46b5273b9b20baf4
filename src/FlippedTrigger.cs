/*
 * Hides the assigned object and its children on start, then shows them again once a collider named
 * "Player" enters this trigger.
 */
using System;
using UnityEngine;

[Serializable]
public class FlippedTrigger : MonoBehaviour
{
    public GameObject flipped;

    public virtual void Start()
    {
        flipped.SetActiveRecursively(false);
    }

    public virtual void OnTriggerEnter(Collider hit)
    {
        if (hit.name == "Player") flipped.SetActiveRecursively(true);
    }

    public virtual void Main()
    {
    }

}
