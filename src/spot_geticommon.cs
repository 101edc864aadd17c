/*
 * Scene item the player can pick up and drop. Start records the item's scale and first-material
 * colour and builds a white highlight colour; bright, keeped and droped later restore from these.
 * spacerepeat measures the distance to the object tagged "playerspot", reports near or far to it,
 * and shows or removes a flag marker. keeped shrinks the item and saves its rotation, which droped
 * restores when it puts the item back at the player spot. statesave and stateload store the
 * position and parent name in PlayerPrefs under slot-prefixed keys.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class spot_geticommon : MonoBehaviour
{
    /// <summary>
    /// Percent of unit scale used while held; 50 gives a local scale of 0.5 on each axis.
    /// </summary>
    public float previewscale;
	Quaternion rotateorigin; // 프리뷰되기전 각도를 저장하는 쿼터니언
	float yorigin;
	/// <summary>
	/// Subtracted from the player spot's y in droped, so the default -0.02 places the item 0.02
	/// above it.
	/// </summary>
	public float ydis;
	Color colororigin; // 일반 색상
	Color colorstrong; // 하이라이트 색상
	Vector3 scaleorigin;
	GameObject itemflag;
	GameObject flagparent;
	
	public string temp________________;
	public string combineobject;
	public bool com_itemcreat;
	public GameObject com_item;
	public virtual void Start () {
		if(ydis == 0) ydis = -0.02f;
		// Needs a name of at least 9 characters or Substring throws; the four characters become
		// the tag, which must exist in the project's tag list.
		if(gameObject.name.Substring(5,4) == "geti")
		{
			gameObject.layer = 11;
			gameObject.tag = gameObject.name.Substring(5,4);
		}
		scaleorigin = transform.localScale;
		colororigin = GetComponent<Renderer>().materials[0].GetColor("_Color");
		colorstrong = colororigin;
		// Alpha stays as in the original colour; only RGB goes to white.
		colorstrong.r = 1;
		colorstrong.g = 1;
		colorstrong.b = 1;
		
		// Zero is treated as unset and replaced by 50.
		if(previewscale == 0 || previewscale == null) previewscale = 50; 
	}

	public virtual void bright(bool IO)
	{
		if(IO)
		{
			GetComponent<Renderer>().materials[0].SetColor("_Color",colorstrong);
			GameObject.FindGameObjectWithTag("ui_hand").SendMessage("localspoting",gameObject);
		}
			
		else
			GetComponent<Renderer>().materials[0].SetColor("_Color",colororigin);
	}
	
	
	
	//-----------------------------------------------------------------
	
	
	public virtual void spacerepeat()
	{
		// Near means under 0.4. Example: at 1.0 the item is far and flagged; at 0.35 it is near
		// and flagged; at 0.2 it is near and its flag is removed; at 3 or more it is far with no
		// flag.
		float dis = Vector3.Distance(GameObject.FindGameObjectWithTag("playerspot").transform.position,gameObject.transform.position);
		if(dis < 0.4f) 
			GameObject.FindGameObjectWithTag("playerspot").SendMessage("nearitemrepeat",gameObject);
		else
			GameObject.FindGameObjectWithTag("playerspot").SendMessage("faritemrepeat",gameObject);
		
		if(dis >= 3 || dis <= 0.3f) 
			this.removeflag();
		else
			this.itemsign();
	}

	public virtual void previews()
	{
		// Sets an absolute scale, not one relative to scaleorigin; 50 gives 0.5 on every axis.
		float scale = previewscale / 100;
		Vector3 scalex = transform.localScale; scalex.x = scale; transform.localScale = scalex;
		Vector3 scaley = transform.localScale; scaley.y = scale; transform.localScale = scaley;
		Vector3 scalez = transform.localScale; scalez.z = scale; transform.localScale = scalez;
	}


	public virtual void keeped()
	{
		float scale = previewscale / 100;
		Vector3 scalex = transform.localScale; scalex.x = scale; transform.localScale = scalex;
		Vector3 scaley = transform.localScale; scaley.y = scale; transform.localScale = scaley;
		Vector3 scalez = transform.localScale; scalez.z = scale; transform.localScale = scalez;
		// World rotation saved here is what droped puts back, so droped relies on keeped having
		// run first.
		rotateorigin = transform.rotation;
	}


	public virtual void droped()
	{
		GameObject.FindGameObjectWithTag("playerspot").SendMessage("faritemrepeat",gameObject);
		transform.localScale = scaleorigin;
		// The item takes the player spot's x and z, and its y minus ydis.
		Vector3 posx = transform.position; posx.x = GameObject.FindGameObjectWithTag("playerspot").transform.position.x; transform.position = posx;
		Vector3 posy = transform.position; posy.y = GameObject.FindGameObjectWithTag("playerspot").transform.position.y - ydis; transform.position = posy;
		Vector3 posz = transform.position; posz.z = GameObject.FindGameObjectWithTag("playerspot").transform.position.z; transform.position = posz;
		transform.rotation = rotateorigin;
		GetComponent<Renderer>().materials[0].SetColor("_Color",colororigin);
		GameObject.FindGameObjectWithTag("playerspot").SendMessage("nearitemrepeat",gameObject);
	}
	
	
	public virtual void statesave(float slot)
	{
		// Key is slot text, object name and a suffix; slot 1 and name "box" give "1box_x".
		PlayerPrefs.SetFloat((slot.ToString())+this.name+"_x",transform.position.x);
		PlayerPrefs.SetFloat((slot.ToString())+this.name+"_y",transform.position.y);  
		PlayerPrefs.SetFloat((slot.ToString())+this.name+"_z",transform.position.z);

		// The item must have a parent, or reading its name fails.
		PlayerPrefs.SetString((slot.ToString())+this.name+"_parent",transform.parent.gameObject.name);
		Debug.Log(PlayerPrefs.GetString((slot.ToString())+this.name+"_parent").Substring(0,4));
	}
	
	
	/// <summary>
	/// Coroutine, so it must be started with StartCoroutine. An empty or missing saved parent name
	/// makes Substring(0,4) throw.
	/// </summary>
	public virtual IEnumerator stateload(float slot)
	{
		if (PlayerPrefs.GetString((slot.ToString())+this.name+"_parent").Substring(0,4) == "road")
		{
				string parentname = PlayerPrefs.GetString((slot.ToString())+this.name+"_parent");
				GameObject[] roads = GameObject.FindGameObjectsWithTag("road");
				// Parent is chosen by exact name among road-tagged objects; if none matches, the
				// parent stays unchanged.
				for(int i=0;i<roads.Length;i++) if (roads[i].name == parentname) 
				{
					transform.parent = roads[i].transform;
					break;
				}
		}

		else if (PlayerPrefs.GetString((slot.ToString())+this.name+"_parent") == "sourceready")
			transform.parent = GameObject.FindGameObjectWithTag("sourceready").transform;
		else
		{
			keeped();
			// The first five characters of the saved parent name are used as a tag. The tagged
			// object's own parent then receives a message named "success" plus that object's name.
			transform.parent = GameObject.FindGameObjectWithTag(PlayerPrefs.GetString((slot.ToString())+this.name+"_parent").Substring(0,5)).gameObject.transform;
			GameObject.FindGameObjectWithTag(PlayerPrefs.GetString((slot.ToString())+this.name+"_parent").Substring(0,5)).gameObject.transform.parent.SendMessage("success"+(GameObject.FindGameObjectWithTag(PlayerPrefs.GetString((slot.ToString())+this.name+"_parent").Substring(0,5)).gameObject.name),gameObject);
			yield return new WaitForSeconds(0.2f);
		}

		// Position is applied after reparenting and, in the last branch, after the 0.2 s wait; it
		// is set in world space.
		float posx = PlayerPrefs.GetFloat((slot.ToString())+this.name+"_x");
		Vector3 tempx ; tempx = transform.position ; tempx.x = posx ;  transform.position = tempx;
		
		float posy = PlayerPrefs.GetFloat((slot.ToString())+this.name+"_y");
		Vector3 tempy ; tempy = transform.position ; tempy.y = posy ;  transform.position = tempy;
		
		float posz = PlayerPrefs.GetFloat((slot.ToString())+this.name+"_z");	
		Vector3 tempz ; tempz = transform.position ; tempz.z = posz ;  transform.position = tempz;
	}
	
	
	public virtual void itemsign()
	{
		// Any existing child suppresses a new flag, so repeated calls do not stack flags.
		if(transform.GetChildCount() == 0)
		{
			itemflag = (GameObject)Instantiate (Resources.Load ("Prefab/Itemflag"), transform.position, transform.rotation);
			flagparent = new GameObject();
			flagparent.gameObject.name = "flagparent";
			int xr = 0;
			// Clears the x, y and z quaternion components one at a time, leaving only w.
			Quaternion xrq = flagparent.transform.rotation; xrq.x = xr; flagparent.transform.rotation = xrq;
			int yr = 0;
			Quaternion yrq = flagparent.transform.rotation; yrq.y = yr; flagparent.transform.rotation = yrq;
			int zr = 0;
			Quaternion zrq = flagparent.transform.rotation; zrq.z = zr; flagparent.transform.rotation = zrq;
			
			
			int xi = 0;
			Quaternion xiq = itemflag.transform.rotation; xiq.x = xi; itemflag.transform.rotation = xiq;
			int yi = 0;
			Quaternion yiq = itemflag.transform.rotation; yiq.y = yi; itemflag.transform.rotation = yiq;
			int zi = 0;
			Quaternion ziq = itemflag.transform.rotation; ziq.z = zi; itemflag.transform.rotation = ziq;
			
			// Hierarchy becomes item, then flagparent, then flag; destroying flagparent in
			// removeflag removes the flag with it.
			itemflag.transform.parent = flagparent.transform;
			flagparent.transform.parent = gameObject.transform;
			
			flagparent.transform.position = gameObject.transform.position;
			
		}
	}
	
	
	
	public virtual void removeflag()
	{
		if(transform.GetChildCount() >= 1) Destroy(flagparent);
	}
	

	/// <summary>
	/// Empty here; subclasses may override it.
	/// </summary>
	public virtual void Main(){}
}
