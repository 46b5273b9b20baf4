/*
 * Declares a MonoBehaviour whose trigger handler and Main method are both empty.
 */
using System;
using UnityEngine;

[Serializable]
public class FUCK : MonoBehaviour
{
    public virtual void OnTriggerEnter()
    {
    }

    public virtual void Main()
    {
    }

}
