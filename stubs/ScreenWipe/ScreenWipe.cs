// Stand-in for the ScreenWipe camera transitions (a renderer, not available here): a cross-fade turns the
// camera faded to on and ends after its time in frames; nothing is drawn.
using System.Collections;
using UnityEngine;

public class ScreenWipe : MonoBehaviour
{
    public IEnumerator CrossFade(Camera cam1, Camera cam2, float time)
    {
        cam2.enabled = true;
        for (float t = 0; t < time; t += Time.deltaTime) yield return null;
    }
}
