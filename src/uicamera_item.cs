using System;
using UnityEngine;

/// <summary>
/// Item keeping: a kept item leaves its road for sourceready, at preview scale.
/// </summary>
[Serializable]
public class uicamera_item : MonoBehaviour
{
	public virtual void keepitem(GameObject item)
	{
		GameObject.FindGameObjectWithTag("playerspot").SendMessage("faritemrepeat", item);
		item.transform.parent = GameObject.FindGameObjectWithTag("sourceready").transform;
		item.transform.position = GameObject.FindGameObjectWithTag("sourceready").transform.position;
		item.SendMessage("keeped");
		// The player's spot list is built again without the item.
		GameObject.FindGameObjectWithTag("playerspot").SendMessage("setpointself");
	}

	public virtual void Main()
	{
	}
}
