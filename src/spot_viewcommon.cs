/*
 * Viewing spot: Start hides its _spotmark and _spottarget children and notes whether any child's
 * name starts with "surp". spacerepeat reports near (under 0.5 from the mark) or far to
 * playerspot, and when near sends "near" to each such child.
 */
using UnityEngine;

public class spot_viewcommon : MonoBehaviour 
{
	public GameObject target;
	public GameObject spotmark;

	public bool havesurp;
	public virtual void Start ()
	{
		spotmark = transform.Find("_spotmark").gameObject;
		spotmark.GetComponent<Renderer>().enabled = false;
		target = transform.Find("_spottarget").gameObject;
		target.GetComponent<Renderer>().enabled = false;

		for (int i = 0; i < transform.childCount; i++)
		{
			// Every child name needs at least four characters, or Substring throws.
			if(transform.GetChild(i).gameObject.name.Substring(0,4) == "surp") havesurp = true;
		}
	}

	public virtual void bright(bool IO)
	{
		if(IO)
		{
				Debug.Log("view brighting spot said : "+this.gameObject.name);
			 GameObject.FindGameObjectWithTag("ui_hand").SendMessage("localspoting",gameObject);
		}
	}

	//-----------------------------------------------------------------

	public virtual void spacerepeat()
	{
		bool onright = true;
		float dis = Vector3.Distance(GameObject.FindGameObjectWithTag("playerspot").transform.position,spotmark.gameObject.transform.position);
		if(dis < 0.5f) 
		{
			GameObject.FindGameObjectWithTag("playerspot").SendMessage("nearitemrepeat",gameObject);
			if(havesurp == onright)
			{
				for (int i = 0; i < transform.childCount; i++)
				{
					if(transform.GetChild(i).gameObject.name.Substring(0,4) == "surp") transform.GetChild(i).gameObject.SendMessage("near");
				}	
			}
		}
			
		else
			GameObject.FindGameObjectWithTag("playerspot").SendMessage("faritemrepeat",gameObject);
			
	}

	public virtual void Main(){}
}
