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
        // Replays the animation whenever it stops, so it loops whatever its wrap mode.
        if (!animation.isPlaying)
        {
            animation.Play();
            if (((UnityEngine.Object)this.gameObject).name == "Big(Clone)") transform.localScale = new Vector3((float)74, (float)74, (float)74);
        }
        // An object at exactly y 0 is lifted to y 1.
        if (transform.position.y == 0)
        {
            int s5;
            s5 = 1;
            Vector3 ptmp1;

            ptmp1 = (global::UnityEngine.Vector3)(transform.position);
            float s6;
            ptmp1.y = s6 = s5;
            Vector3 p7;
            p7 = (transform.position = ptmp1);
        }
        if (((UnityEngine.Object)this.gameObject).name == "Big(Clone)") transform.localScale = new Vector3((float)74, (float)74, (float)74);
    }

    public virtual void LateUpdate()
    {
        // Setting the scale again in LateUpdate, after animations are applied, keeps Big(Clone) at
        // 74 even when the animation changes its scale.
        if (((UnityEngine.Object)this.gameObject).name == "Big(Clone)") transform.localScale = new Vector3((float)74, (float)74, (float)74);
    }

    public virtual void Main()
    {
    }

}
