using UnityEngine;

/// <summary>
/// Door path: the player going through it arrives at nextpath, the door on the other side.
/// </summary>
public class path_common : MonoBehaviour 
{
	public GameObject nextpath;

	public virtual void Start ()
	{
		transform.Find("_pathmark").GetComponent<Renderer>().enabled = false;
	}

	public virtual void bright(bool IO)
	{
		if(IO) GameObject.FindGameObjectWithTag("ui_foot").SendMessage("localpathing",gameObject);
	}

	//-----------------------------------------------------------------

	public virtual void spacerepeat()
	{
		float dis = Vector3.Distance(GameObject.FindGameObjectWithTag("playerspot").transform.position,transform.Find("_pathmark").position);
		if(dis < 0.5f) 
			GameObject.FindGameObjectWithTag("playerspot").SendMessage("nearpathrepeat",gameObject);
		else
			GameObject.FindGameObjectWithTag("playerspot").SendMessage("farpathrepeat",gameObject);
	}

	public virtual void Main(){}
}
