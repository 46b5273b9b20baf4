/*
 * A component with only an explicit empty constructor and no behaviour.
 */
using UnityEngine;

[System.Serializable]
public class ChildClass : MonoBehaviour {

	public ChildClass()
	{
	}
}
