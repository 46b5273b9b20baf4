/*
 * Moves this object along z in an endless loop using iTween. The first pass runs from the object's
 * placed position to pos1's z. After each pass, Reset1 and Reset2 take turns as the completion
 * callback. Each one snaps the object back to pos2's z and starts another linear pass to pos1.
 */
using System;
using System.Collections;
using Boo.Lang;
using UnityEngine;

[Serializable]
public class MoveCloud : MonoBehaviour
{
    public Transform pos1;
    public Transform pos2;

    public virtual void Start()
    {
        Hashtable args = new Hash();
        args.Add("z", pos1.position.z);
        args.Add("time", Randomize());
        args.Add("easetype", iTween.EaseType.linear);
        args.Add("oncomplete", "Reset1");
        iTween.MoveTo(this.gameObject, args);
    }

    public virtual void Reset1()
    {
        Vector3 position = transform.position;
        // Only z is reset, because the tween moves only z and leaves x and y where they were.
        position.z = pos2.position.z;
        transform.position = position;
        Hashtable args = new Hash();
        args.Add("z", pos1.position.z);
        args.Add("time", Randomize());
        args.Add("easetype", iTween.EaseType.linear);
        args.Add("oncomplete", "Reset2");
        iTween.MoveTo(this.gameObject, args);
    }

    public virtual void Reset2()
    {
        Vector3 position = transform.position;
        position.z = pos2.position.z;
        transform.position = position;
        Hashtable args = new Hash();
        args.Add("z", pos1.position.z);
        args.Add("time", Randomize());
        args.Add("easetype", iTween.EaseType.linear);
        args.Add("oncomplete", "Reset1");
        iTween.MoveTo(this.gameObject, args);
    }

    public virtual float Randomize()
    {
        // The float overload of Random.Range includes both ends, so each pass lasts between 150
        // and 200 seconds.
        return UnityEngine.Random.Range(150f, 200f);
    }

    public virtual void Main()
    {
    }

}
