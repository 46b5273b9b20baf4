// Stand-in for the UFPS first person controller (outside code, not available here): plain behaviours
// with just the fields the game sets. The host moves the player; nothing here moves it.
using UnityEngine;

public class vp_FPSController : MonoBehaviour
{
    public float MotorAcceleration;
    public float MotorJumpForce;
    public bool enableController;
}

public class vp_FPSCamera : MonoBehaviour { }

public class vp_FPSPlayer : MonoBehaviour
{
    public bool m_LockCursor;
}
