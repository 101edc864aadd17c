/*
 * Runs the player's state machine, held as a string in playerstate. tryrequest and moverequest are
 * accepted only in "freeact" and switch to "try" or "move". The assents go by SendMessage to the
 * ui_hand, ui_foot, ui_item and ui_struggle children, found by name under this object, and to the
 * object tagged viewcamera. Update counts how long a try or move is held, and after a full second
 * it finishes with trysuccess or movesuccess, which return to "freeact". While in "freeact", each
 * frame asks the object tagged playerspot to run askspot.
 */
using System;
using UnityEngine;

/// <summary>
/// Game manager: answers the scripts' requests with their assents and keeps the player's state, hp,
/// road and the spot or path being tried.
/// </summary>
[Serializable]
public class gamemanager : MonoBehaviour
{
	public string playerstate;
	public float myhp;
	public float workprocess;
	public GameObject localroad;
	public GameObject myspot;
	public GameObject mypath;
	public GameObject strugglefigure;
	/// <summary>
	/// Seconds the current try or move has been held. It is reset only when a request is accepted.
	/// </summary>
	private float holdtime;

	public virtual void Start()
	{
		playerstate = "freeact";
		myhp = 140;
	}

	public virtual void Update()
	{
		// One askspot a frame keeps the spots, the paths and the ghosts' near counters going.
		if (playerstate == "freeact") GameObject.FindGameObjectWithTag("playerspot").SendMessage("askspot");
		if (playerstate == "try" || playerstate == "move")
		{
			// A try or a move held for one second succeeds.
			holdtime += Time.deltaTime;
			// With a deltaTime of 0.25, the fourth frame brings holdtime to 1 and succeeds.
			// Success goes back to freeact, so counting stops.
			if (!(holdtime < 1))
			{
				if (playerstate == "try") trysuccess();
				else movesuccess();
			}
		}
	}

	public virtual void tryrequest(GameObject spot)
	{
		// A request made in any state other than freeact is ignored, including a second try while
		// one is under way.
		if (playerstate != "freeact") return;
		myspot = spot;
		playerstate = "try";
		holdtime = 0;
		transform.Find("ui_hand").SendMessage("trystartassent");
		GameObject.FindGameObjectWithTag("viewcamera").SendMessage("trystartassent", spot);
	}

	public virtual void trystoprequest()
	{
		// Unlike the requests, this stop sets freeact from any state.
		playerstate = "freeact";
		transform.Find("ui_hand").SendMessage("trystopassent");
		GameObject.FindGameObjectWithTag("viewcamera").SendMessage("trystopassent");
	}

	public virtual void successstoprequest()
	{
		// Sends the same stop assents as trystoprequest but leaves playerstate as it is.
		transform.Find("ui_hand").SendMessage("trystopassent");
		GameObject.FindGameObjectWithTag("viewcamera").SendMessage("trystopassent");
	}

	public virtual void trysuccess()
	{
		playerstate = "freeact";
		// Characters 5 to 8 of the spot's name are its type.
		if (myspot.name.Substring(5, 4) == "geti") transform.Find("ui_item").SendMessage("keepitem", myspot);
		if (myspot.name.Substring(5, 4) == "numl") myspot.SendMessage("unlocksuccess");
		if (myspot.name.Substring(5, 4) == "view") myspot.BroadcastMessage("success");
	}

	public virtual void moverequest(GameObject path)
	{
		if (playerstate != "freeact") return;
		mypath = path;
		playerstate = "move";
		holdtime = 0;
		transform.Find("ui_foot").SendMessage("movestartassent", path);
		GameObject.FindGameObjectWithTag("viewcamera").SendMessage("movestartassent", path);
	}

	public virtual void movestoprequest()
	{
		playerstate = "freeact";
		transform.Find("ui_foot").SendMessage("movestopassent");
		GameObject.FindGameObjectWithTag("viewcamera").SendMessage("movestopassent");
	}

	public virtual void movesuccess()
	{
		playerstate = "freeact";
		transform.Find("ui_foot").SendMessage("movesuccessbefore");
		transform.Find("ui_hand").SendMessage("movesuccessbefore");
		transform.Find("ui_foot").SendMessage("movestopassent");
		// The player moves to the tried path's nextpath. The road name shown afterwards is read
		// from localroad, so localroad must not be null here.
		GameObject.FindGameObjectWithTag("playerspot").SendMessage("developmove", mypath.GetComponent<path_common>().nextpath);
		GameObject.FindGameObjectWithTag("viewcamera").SendMessage("distancechange");
		transform.Find("ui_foot").SendMessage("showroadname", localroad.name);
	}

	public virtual void strugglego(GameObject wraith)
	{
		playerstate = "repeat";
		GameObject.FindGameObjectWithTag("viewcamera").SendMessage("struggle", wraith);
		strugglefigure.SendMessage("struggle");
		transform.Find("ui_struggle").SendMessage("repeatgo");
	}

	public virtual void struggleoff(float hp)
	{
		myhp = hp;
		playerstate = "struggleoff";
		GameObject.FindGameObjectWithTag("viewcamera").SendMessage("struggleoff");
		strugglefigure.SendMessage("struggleoff");
		transform.Find("ui_foot").SendMessage("hpinit", hp);
	}

	public virtual void idleinit()
	{
		playerstate = "freeact";
	}

	public virtual void gameover()
	{
		playerstate = "gameover";
		GameObject.FindGameObjectWithTag("viewcamera").SendMessage("gameover");
	}

	public virtual void surpgo()
	{
		playerstate = "surp";
	}

	public virtual void pauseset(string side)
	{
		if (side == "front")
		{
			playerstate = "pause";
			GameObject.FindGameObjectWithTag("viewcamera").SendMessage("activestop");
		}
		if (side == "back")
		{
			playerstate = "freeact";
			GameObject.FindGameObjectWithTag("viewcamera").SendMessage("activestart");
		}
	}

	public virtual void escapepress()
	{
		// Escape in any state other than pause pauses the game, even mid-try. The try's clock then
		// stops, since Update counts only try and move.
		if (playerstate == "pause") pauseset("back");
		else pauseset("front");
	}

	public virtual void wpsup(float n)
	{
		workprocess += n;
	}

	public virtual void Main()
	{
	}
}
