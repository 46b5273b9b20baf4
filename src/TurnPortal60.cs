/*
 * Spins the object about its local up axis at 100 degrees per second in the negative direction,
 * independent of frame rate.
 */
using UnityEngine;
[System.Serializable]
public class TurnPortal60 : MonoBehaviour
{
    public virtual void Update()
    {
        transform.Rotate(Vector3.up * -100 * Time.deltaTime);
    }
}
