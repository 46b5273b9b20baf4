/*
 * Finds the IntroBox and IntroHint components on this object at Start and re-enables both every
 * frame, so disabling either lasts at most one frame.
 */
using UnityEngine;
[System.Serializable]
public class ScriptLooker : MonoBehaviour
{
   public IntroBox introBox;
   public IntroHint introHint;
   public virtual void Start()
   {
       introBox = (IntroBox)gameObject.GetComponent(typeof(IntroBox));
       introHint = (IntroHint)gameObject.GetComponent(typeof(IntroHint));
   }
   public virtual void Update()
   {
       introBox.enabled = true;
       introHint.enabled = true;
   }
}
