/*
 * Tracks the road the player is on and the nearest of that road's spot and path children. setpoint
 * and setpointself rebuild spotlist and pathlist from the road's children, and askspot sends
 * spacerepeat to each listed object. The near and far report methods keep a single nearest item
 * and path, switching highlights with bright messages. statesave and stateload store the position
 * and road name in PlayerPrefs, and developmove jumps to the road holding a target.
 */
using System;
using UnityEngine;

[Serializable]
public class playerspot : MonoBehaviour
{
	private string state;
	private float health;
	private Vector3 point;
	public GameObject ui_hand;
	public GameObject ui_foot;
	public GameObject nearitem;
	public GameObject nearblock;
	public GameObject nearpath;
	public GameObject farpath;
	public GameObject startroad;
	/// <summary>
	/// Every entry has its display child hidden on each setpoint, and then only the target road's
	/// display is shown again.
	/// </summary>
	public GameObject[] roads;
	public System.Collections.Generic.List<GameObject> spotlist;
	public System.Collections.Generic.List<GameObject> pathlist;
	/// <summary>
	/// Set by setpoint and read by setpointself and statesave, so it must be assigned before those
	/// run.
	/// </summary>
	public GameObject localroad;
	public GameObject manager;
	public GameObject smanager;
	public virtual void Start()
	{
		state = "idle";
		smanager = manager;
		ui_hand = manager.transform.Find("ui_hand").gameObject;
		ui_foot = manager.transform.Find("ui_foot").gameObject;
		// Start builds the lists but does not call askspot, so spots get no spacerepeat until a
		// later call.
		setpoint(startroad);
	}

	public virtual void setpoint(GameObject targetroad)
	{
		nearitem = null;
		nearpath = null;
		int i = 0;
		while (true)
		{
			if (i >= roads.Length)
				break;
			// Each road needs a child named display, or Find returns null and this line throws.
			roads[i].transform.Find("display").gameObject.SetActive(false);
			i++;
		}
		targetroad.transform.Find("display").gameObject.SetActive(true);
		localroad = targetroad;
		// Clearing first keeps objects from the previous road, and any added by getitemadd, from
		// carrying over.
		spotlist.Clear();
		pathlist.Clear();
		int j = 0;
		while (true)
		{
			if (j >= targetroad.transform.childCount)
				break;
			// Substring(0, 4) throws for names shorter than four characters; "spot1" joins
			// spotlist, "path2" joins pathlist, and other names are skipped.
			if (targetroad.transform.GetChild(j).name.Substring(0, 4) == "spot")
				spotlist.Add(targetroad.transform.GetChild(j).gameObject);
			if (targetroad.transform.GetChild(j).name.Substring(0, 4) == "path")
				pathlist.Add(targetroad.transform.GetChild(j).gameObject);
			j++;
		}
	}

	public virtual void askspot()
	{
		int i = 0;
		while (true)
		{
			if (i >= spotlist.Count)
				break;
			// SendMessage by default requires a receiver, so a listed object without spacerepeat
			// makes Unity log an error.
			spotlist[i].SendMessage("spacerepeat");
			i++;
		}
		int j = 0;
		while (true)
		{
			if (j >= pathlist.Count)
				break;
			pathlist[j].SendMessage("spacerepeat");
			j++;
		}
	}

	public virtual void nearitemrepeat(GameObject obj)
	{
		float distance = Vector3.Distance(obj.transform.position, transform.position);
		// With nothing held, the first report becomes nearest at any distance.
		if (nearitem == null)
		{
			Debug.Log("null브라이트");
			nearitem = obj;
			obj.gameObject.SendMessage("bright", true);
		}
		else
		{
			float neardistance = Vector3.Distance(nearitem.transform.position, transform.position);
			// The nearest is replaced only by a strictly closer object: at distances 3 and 5 the 3
			// stays, and a tie keeps the current one.
			if (!(distance >= neardistance))
			{
				nearitem.gameObject.SendMessage("bright", false);
				nearitem = obj;
				obj.gameObject.SendMessage("bright", true);
			}
		}
	}

	public virtual void faritemrepeat(GameObject obj)
	{
		// A far report for any object other than the held one is ignored.
		if (nearitem == obj)
		{
			nearitem = null;
			ui_hand.gameObject.SendMessage("spotfard", obj);
			obj.gameObject.SendMessage("bright", false);
		}
	}

	public virtual void nearpathrepeat(GameObject obj)
	{
		float distance = Vector3.Distance(obj.transform.position, transform.position);
		if (nearpath == null)
		{
			nearpath = obj;
			nearpath.gameObject.SendMessage("bright", true);
		}
		else
		{
			float neardistance = Vector3.Distance(nearpath.transform.position, transform.position);
			if (!(distance >= neardistance))
			{
				nearpath.gameObject.SendMessage("bright", false);
				nearpath = obj;
				nearpath.gameObject.SendMessage("bright", true);
			}
		}
	}

	public virtual void farpathrepeat(GameObject obj)
	{
		if (nearpath == obj)
		{
			nearpath = null;
			ui_foot.gameObject.SendMessage("pathfard", obj);
			obj.gameObject.SendMessage("bright", false);
		}
	}

	public virtual void setpointself()
	{
		// Unlike setpoint, this leaves road displays alone and ends with askspot, so nearness is
		// rebuilt from empty.
		nearitem = null;
		nearpath = null;
		spotlist.Clear();
		pathlist.Clear();
		int i = 0;
		while (true)
		{
			if (i >= localroad.transform.childCount)
				break;
			if (localroad.transform.GetChild(i).name.Substring(0, 4) == "spot")
				spotlist.Add(localroad.transform.GetChild(i).gameObject);
			if (localroad.transform.GetChild(i).name.Substring(0, 4) == "path")
				pathlist.Add(localroad.transform.GetChild(i).gameObject);
			i++;
		}
		// The manager object must carry a gamemanager component, or GetComponent returns null and
		// this throws.
		manager.GetComponent<gamemanager>().localroad = localroad;
		this.askspot();
		Debug.Log("setpointself");
	}

	public virtual void getitemadd(GameObject target)
	{
		// The added object stays only until the next setpoint or setpointself clears the list.
		spotlist.Add(target);
	}

	public virtual void statesave(float slot)
	{
		// Keys join the slot, the object name and a suffix: slot 1 and name playerspot give
		// "1playerspot_x".
		PlayerPrefs.SetFloat(slot + name + "_x", transform.position.x);
		PlayerPrefs.SetFloat(slot + name + "_y", transform.position.y);
		PlayerPrefs.SetFloat(slot + name + "_z", transform.position.z);
		PlayerPrefs.SetString(slot + name + "_localroad", localroad.name);
		// Saving also rebuilds the lists and asks the spots again through setpointself.
		setpointself();
	}

	public virtual void stateload(float slot)
	{
		// Each axis is written back on its own; a missing key makes GetFloat return 0.
		Vector3 position = transform.position;
		position.x = PlayerPrefs.GetFloat(slot + name + "_x");
		transform.position = position;
		Vector3 position2 = transform.position;
		position2.y = PlayerPrefs.GetFloat(slot + name + "_y");
		transform.position = position2;
		Vector3 position3 = transform.position;
		position3.z = PlayerPrefs.GetFloat(slot + name + "_z");
		transform.position = position3;
		string roadname = PlayerPrefs.GetString(slot + name + "_localroad");
		// If no road-tagged object has the saved name, only the position is restored and the lists
		// keep their old contents.
		GameObject[] taggedroads = GameObject.FindGameObjectsWithTag("road");
		for (int i = 0; i < taggedroads.Length; i++)
		{
			if (!(taggedroads[i].name == roadname))
				continue;
			setpoint(taggedroads[i]);
			askspot();
			manager.GetComponent<gamemanager>().localroad = localroad;
			break;
		}
	}

	public virtual void developmove(GameObject target)
	{
		// The road is chosen by the name of the target's parent, so the target must be a direct
		// child of a road.
		string roadname = target.transform.parent.gameObject.name;
		GameObject[] taggedroads = GameObject.FindGameObjectsWithTag("road");
		for (int i = 0; i < taggedroads.Length; i++)
		{
			if (!(taggedroads[i].name == roadname))
				continue;
			transform.position = taggedroads[i].gameObject.transform.position;
			setpoint(taggedroads[i]);
			askspot();
			manager.GetComponent<gamemanager>().localroad = localroad;
			// The target "spot3" moves the player to its child "_spotmark", after the lists are
			// built from the road's origin position.
			transform.position = target.transform.Find("_" + target.name.Substring(0, 4) + "mark").transform.position;
			break;
		}
	}
}
