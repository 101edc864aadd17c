/*
 * Defines a Unity component whose only method, Main, is empty.
 */
using System;
using UnityEngine;

[Serializable]
public class bills : MonoBehaviour
{
	public virtual void Main()
	{
	}
}
