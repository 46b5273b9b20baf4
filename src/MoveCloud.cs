using System;
using System.Collections;
using Boo.Lang;
using UnityEngine;

/// <summary>
/// Drifts the cloud along z only, from pos2 to pos1, then jumps back and repeats forever. Reset1
/// and Reset2 hand off to each other.
/// </summary>
[Serializable]
public class MoveCloud : MonoBehaviour
{
    public Transform pos1;
    public Transform pos2;

    public virtual void Start()
    {
        Hashtable args2;
        args2 = new global::Boo.Lang.Hash();
        // Only z is tweened, so x and y stay where they are.
        args2.Add("z", pos1.position.z);
        args2.Add("time", Randomize());
        args2.Add("easetype", global::iTween.EaseType.linear);
        args2.Add("oncomplete", "Reset1");
        iTween.MoveTo(this.gameObject, args2);
    }

    /// <summary>
    /// Jumps back to pos2's z before each new pass.
    /// </summary>
    public virtual void Reset1()
    {
        float s32;
        s32 = pos2.position.z;
        Vector3 ptmp1;
        ptmp1 = transform.position;
        float s33;
        ptmp1.z = s33 = s32;
        Vector3 p34;
        p34 = (transform.position = ptmp1);
        Hashtable args35;
        args35 = new global::Boo.Lang.Hash();
        args35.Add("z", pos1.position.z);
        args35.Add("time", Randomize());
        args35.Add("easetype", global::iTween.EaseType.linear);
        args35.Add("oncomplete", "Reset2");
        iTween.MoveTo(this.gameObject, args35);
    }

    public virtual void Reset2()
    {
        float s32;
        s32 = pos2.position.z;
        Vector3 ptmp1;
        ptmp1 = transform.position;
        float s33;
        ptmp1.z = s33 = s32;
        Vector3 p34;
        p34 = (transform.position = ptmp1);
        Hashtable args35;
        args35 = new global::Boo.Lang.Hash();
        args35.Add("z", pos1.position.z);
        args35.Add("time", Randomize());
        args35.Add("easetype", global::iTween.EaseType.linear);
        args35.Add("oncomplete", "Reset1");
        iTween.MoveTo(this.gameObject, args35);
    }

    public virtual float Randomize()
    {
        // Each pass takes a fresh random time of 150 to 200 seconds, so clouds drift out of step.
        return UnityEngine.Random.Range((float)150, (float)200);
    }

    public virtual void Main()
    {
    }

}
