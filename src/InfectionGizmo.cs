/*
 * Draws the "M.png" gizmo icon at this object's position in the Scene view.
 */
using System;
using UnityEngine;

[Serializable]
public class InfectionGizmo : MonoBehaviour
{
    public virtual void OnDrawGizmos()
    {
        Gizmos.DrawIcon(transform.position, "M.png");
    }

    public virtual void Main()
    {
    }

}
