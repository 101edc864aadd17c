using System;
using UnityEngine;

/// <summary>
/// Save slots: every item, lock and view spot, with the ghosts under it, and the player spot keep or
/// bring back their state under the slot's number.
/// </summary>
[Serializable]
public class uicamera_save : MonoBehaviour
{
	public virtual void savego(float slot)
	{
		string[] spottags = { "geti", "numl", "view" };
		for (int i = 0; i < spottags.Length; i++)
			foreach (GameObject spot in GameObject.FindGameObjectsWithTag(spottags[i])) spot.BroadcastMessage("statesave", slot);
		GameObject.FindGameObjectWithTag("playerspot").SendMessage("statesave", slot);
		PlayerPrefs.SetString(slot.ToString() + "_date", DateTime.Now.ToString());
	}

	public virtual void loadgo(float slot)
	{
		string[] spottags = { "geti", "numl", "view" };
		for (int i = 0; i < spottags.Length; i++)
			foreach (GameObject spot in GameObject.FindGameObjectsWithTag(spottags[i])) spot.BroadcastMessage("stateload", slot);
		GameObject.FindGameObjectWithTag("playerspot").SendMessage("stateload", slot);
	}

	public virtual void Main()
	{
	}
}
