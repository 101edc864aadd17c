/*
 * A MonoBehaviour whose three methods all have empty bodies.
 */
using UnityEngine;

[System.Serializable]
public class roadset : MonoBehaviour
{
	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}

	public virtual void Main()
	{
	}
}
