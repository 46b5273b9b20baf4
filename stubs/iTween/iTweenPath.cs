// Stand-in for iTween's path editor component (outside code, not available here): a behaviour holding a
// named path; GetPath gives the nodes of the scene's path of that name.
using System.Collections.Generic;
using UnityEngine;

public class iTweenPath : MonoBehaviour
{
    static readonly Dictionary<string, iTweenPath> paths = new Dictionary<string, iTweenPath>();
    public string pathName = "";
    public List<Vector3> nodes = new List<Vector3>();

    public void OnEnable() { paths[pathName.ToLowerInvariant()] = this; }

    public static Vector3[] GetPath(string requestedName)
    {
        iTweenPath path;
        return paths.TryGetValue(requestedName.ToLowerInvariant(), out path) && path ? path.nodes.ToArray() : null;
    }
}
