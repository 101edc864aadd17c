/*
 * Struggle figure: Start disables blacking and stops animation. struggle loops "struggle_a" at the
 * player figure's pose, and struggleoff crossfades to the escape animation, moves to playerspot
 * and re-enables blacking.
 */
using UnityEngine;


public class strugglefigure : MonoBehaviour 
{
	public GameObject playerspot;
	public GameObject playerfigure;
    public virtual void Start ()
    {
		GetComponent<blacking>().enabled = false;
		GetComponent<Animation>().Stop();
    }
	
	public virtual void struggle()
	{
		string aaa = "a";
		// Requires a "playerfigure" child under playerspot; the clip restarts from time 0 and
		// crossfades in over 0.5 s.
		GetComponent<Animation>()["struggle_"+aaa].wrapMode = WrapMode.Loop;
		GetComponent<Animation>()["struggle_"+aaa].time = 0; 
		GetComponent<Animation>().CrossFade("struggle_"+aaa,0.5f);
		transform.position = playerspot.transform.Find("playerfigure").transform.position;
		transform.rotation = playerspot.transform.Find("playerfigure").transform.rotation; 
	}
	
	public virtual void struggleoff()
	{
		GetComponent<Animation>().CrossFade("escapesuccess",0.3f);
		transform.position = playerspot.transform.position;
		GetComponent<blacking>().enabled = true;
	}
	
	public virtual void Main(){}
}
