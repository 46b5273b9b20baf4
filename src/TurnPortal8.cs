/*
 * Spins the object about its local up axis at 100 degrees per second in the positive direction,
 * independent of frame rate.
 */
using UnityEngine;
[System.Serializable]
public class TurnPortal8 : MonoBehaviour
{
    public virtual void Update()
    {
        transform.Rotate(Vector3.up * 100 * Time.deltaTime);
    }
}
