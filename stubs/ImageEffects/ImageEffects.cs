// Stand-in for the image effects (a renderer, not available here): plain behaviours with just the fields
// the game sets; nothing is drawn.
using UnityEngine;

public class MotionBlur : MonoBehaviour
{
    public float blurAmount;
}

public class Vignetting : MonoBehaviour
{
    public float chromaticAberration;
    public float blur;
    public float blurSpread;
}

public class VortexEffect : MonoBehaviour { }

public class NoiseEffect : MonoBehaviour { }

public class BloomAndLensFlares : MonoBehaviour
{
    public float bloomIntensity;
}
