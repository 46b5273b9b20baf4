/*
 * On Awake, keeps one randomly chosen entry of objectivesArray active and deactivates every other
 * entry along with its children. The integer Range excludes its upper bound, so the chosen index
 * is always valid.
 */
using System;
using UnityEngine;

[Serializable]
public class RandomizeObjectives : MonoBehaviour
{
	public GameObject[] objectivesArray;

	public virtual void Awake()
	{
		int chosen = UnityEngine.Random.Range(0, this.objectivesArray.Length);
		for (int i = 0; i < this.objectivesArray.Length; i++)
		{
			if (i != chosen)
			{
				this.objectivesArray[i].SetActiveRecursively(false);
			}
		}
	}

	public virtual void Update()
	{
	}

	public virtual void Main()
	{
	}
}
