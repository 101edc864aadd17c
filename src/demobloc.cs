/*
 * Destroys this block at Start when the purchase preference is the string "true". Otherwise it
 * sends blocenter or blocexit to the ui_foot-tagged object when an object named playerspot enters
 * or leaves its trigger.
 */
using System;
using UnityEngine;

[Serializable]
public class demobloc : MonoBehaviour
{
	private GameObject footcamera;
	public virtual void Start()
	{
		footcamera = GameObject.FindGameObjectWithTag("ui_foot").gameObject;
		if (PlayerPrefs.GetString("purchase") == "true")
		{
			Debug.Log("bloc break");
			UnityEngine.Object.Destroy(gameObject);
		}
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.name == "playerspot")
			footcamera.SendMessage("blocenter");
	}

	public virtual void OnTriggerExit(Collider other)
	{
		if (other.gameObject.name == "playerspot")
			footcamera.SendMessage("blocexit");
	}
}
