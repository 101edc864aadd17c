/*
 * Lockable spot linked to a sibling object and, optionally, an item it gives. Start hides its
 * _spotmark and _spottarget children, waits one frame, then finds a sibling whose name shares this
 * spot's name suffix. It parks that sibling 2 units below the spot. Unlocking sinks the spot to
 * that hidden height and brings the sibling back, and with comingitem set it places the item at
 * the mark and hands it to playerspot. backrefresh reverses this, and save and load keep only the
 * unlock flag, forwarding the slot to the child "puzzle".
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class spot_numlcommon : MonoBehaviour 
{
	public Color colorstrong; // 하이라이트 색상
	public Color colororigin; // 일반 색상
	public GameObject spotmark;
	public GameObject target;
	Vector3 oposition, cposition, hideposition;
	public bool isunlock;
	public GameObject aftergameobject;
	Vector3 spotposition;
	
	public bool ishaveobject;
	public bool isgiveitem;
	public GameObject comingitem;
    public virtual IEnumerator Start ()
    {
		bool righton = true;
		spotmark = transform.Find("_spotmark").gameObject;
		spotposition = spotmark.transform.position;
		target = transform.Find("_spottarget").gameObject;

		spotmark.GetComponent<Renderer>().enabled = false;
		target.GetComponent<Renderer>().enabled = false;

		yield return null;
		for (int i =0; i< transform.parent.childCount ; i++ ) 
		{
			// Suffix matching drops fixed prefixes and three trailing characters. For example,
			// with this spot named "spot_numl_a1b" (suffix "a1b"), a mesh sibling "mesh_a1bxyz"
			// matches via Substring(5,3). Every sibling, this one included, needs a name long
			// enough for these substrings or they throw. A later match overwrites an earlier one.
			if(transform.parent.GetChild(i).name.Substring(0,4) == "spot" && transform.parent.GetChild(i).name.Substring(10,transform.parent.GetChild(i).name.Length - 13) == this.name.Substring(10,this.name.Length - 10))
			{
				aftergameobject = transform.parent.GetChild(i).gameObject;
				aftergameobject = transform.parent.GetChild(i).gameObject;
				ishaveobject = true;
					
			}
			if(transform.parent.GetChild(i).name.Substring(0,4) == "path" && transform.parent.GetChild(i).name.Substring(9,transform.parent.GetChild(i).name.Length - 12) == this.name.Substring(10,this.name.Length - 10))
			{
				aftergameobject = transform.parent.GetChild(i).gameObject;
				aftergameobject = transform.parent.GetChild(i).gameObject;
				ishaveobject = true;
					
			}
			if(transform.parent.GetChild(i).name.Substring(0,4) == "mesh" && transform.parent.GetChild(i).name.Substring(5,transform.parent.GetChild(i).name.Length - 8) == this.name.Substring(10,this.name.Length - 10))
			{
				aftergameobject = transform.parent.GetChild(i).gameObject;
				ishaveobject = true;
					
			}
		}

		// An item assigned in the inspector makes this a giving spot.
		if (comingitem != null) 
		{
			isgiveitem = true;
		}
		
		
		oposition = transform.position;
		
		if(isgiveitem == righton)
		{
			hideposition = oposition;
			isgiveitem = true;
		}
		
		// Example: spot at y 1 sends the linked object to y -1, keeping its real position in
		// cposition. This overwrites the hideposition set just above.
		if(ishaveobject == righton)
		{
			hideposition = oposition;
			hideposition.y = hideposition.y - 2;
			
			cposition = aftergameobject.transform.position;
			aftergameobject.transform.position = hideposition;
		}
    }
	
	public virtual void bright(bool IO)
	{
		if(IO) GameObject.FindGameObjectWithTag("ui_hand").SendMessage("localspoting",gameObject); 
	}
	
	
	//-----------------------------------------------------------------

	public virtual void spacerepeat()
	{
		// Distance is taken from the mark, not the spot's own position; near is under 0.5.
		float dis = Vector3.Distance(GameObject.FindGameObjectWithTag("playerspot").transform.position,spotmark.gameObject.transform.position);
		if(dis < 0.5f) 
			GameObject.FindGameObjectWithTag("playerspot").SendMessage("nearitemrepeat",gameObject);
		else
			GameObject.FindGameObjectWithTag("playerspot").SendMessage("faritemrepeat",gameObject);
	}


	public virtual void unlocksuccess()
	{
		bool righton = true;
		isunlock = true;
		if(ishaveobject == righton)
		{
			transform.position = hideposition;
			
			
			aftergameobject.transform.position = cposition;
			
		}
		
		if(isgiveitem == righton)
		{
			// Item moves to the spot's parent and the mark's original position before playerspot
			// receives it through getitemadd.
			comingitem.transform.parent = transform.parent;
			comingitem.transform.position = spotposition;
			GameObject.FindGameObjectWithTag("playerspot").SendMessage("getitemadd",comingitem);
			
			spotmark.transform.position = spotposition;
            // Mark goes 2 units below its original position.
            float yy = spotposition.y - 2;
            Vector3 temp=spotmark.transform.position; temp.y =yy;spotmark.transform.position = temp;
		}
	}
	
	/// <summary>
	/// Same end state as unlocksuccess but without handing the item to playerspot; stateload uses
	/// it when the saved flag is "True".
	/// </summary>
	public virtual void successed()
	{
		bool onright = true;
		

		if(ishaveobject == onright)
		{
			transform.position = hideposition;
			
			aftergameobject.transform.position = cposition;
		}
		
		if(isgiveitem == onright)
		{
			spotmark.transform.position = spotposition;
            float yy = spotposition.y - 2;
            Vector3 temp=spotmark.transform.position; temp.y =yy;spotmark.transform.position = temp;
		}

		isunlock = true;
	}

	public virtual void backrefresh()
	{
		bool onright = true;
		// Undoes an earlier unlock on load: the linked object goes back under this spot and a given
		// item's mark comes back up.
		if(isunlock == onright)
		{
			if(ishaveobject == onright)
				aftergameobject.transform.position = hideposition;
			transform.position = oposition;
			if(isgiveitem == onright)
				spotmark.transform.position = spotposition;
			isunlock = false;
		}
	}
	
	public virtual void statesave(float slot)
	{
		
		// Stores bool.ToString text, "True" or "False", under slot, name suffix and "_isunlock". A
		// child named "puzzle" must exist, or the Find result is null.
		PlayerPrefs.SetString((slot.ToString())+this.name.Substring(10,this.name.Length - 10)+"_isunlock",isunlock.ToString());
		transform.Find("puzzle").SendMessage("puzzlesave",slot);
	}
	
	public virtual void stateload(float slot)
	{	
		// A missing key reads as an empty string and so takes the backrefresh path.
		if(PlayerPrefs.GetString((slot.ToString())+this.name.Substring(10,this.name.Length - 10)+"_isunlock") == "True")
			this.successed();
		else
			this.backrefresh();

		transform.Find("puzzle").SendMessage("puzzleload",slot);
	}

	public virtual void Main(){}
}
