/// <summary>
/// Keeps its child objects hidden until triggered, then counts zero down by twice the stored
/// "difficult" preference on each success message when typenear is false, or on each near message
/// when it is true. Once the count drops below zero it is reset, and appear shows the children,
/// messages the game manager, camera and player, and plays the animation. animationend then rewinds
/// the animation, starts a struggle or an evade, and hides the children again. statesave and
/// stateload keep zero per save slot.
/// </summary>
[System.Serializable]
public class surpriseghost : UnityEngine.MonoBehaviour
{
	[UnityEngine.SerializeField] public bool typenear = false;
	[UnityEngine.SerializeField] public bool jack = false;
	[UnityEngine.SerializeField] public string ghostname = null;
	[UnityEngine.SerializeField] public int zero = 1;

	public virtual void Start()
	{
		for (int i = 0; i < this.transform.childCount; i++)
			this.transform.GetChild(i).gameObject.active = false;
		this.GetComponent<UnityEngine.Animation>().Stop();
	}
	
	public virtual void animationend()
	{
		bool thistrue = true;

		this.GetComponent<UnityEngine.Animation>().Rewind();

		this.GetComponent<UnityEngine.Animation>().Stop();
		UnityEngine.GameObject.FindGameObjectWithTag("gamemanager").gameObject.SendMessage("trystoprequest");
		
		// Only when jack is set does the game manager get strugglego, along with the object tagged
		// by ghostname; otherwise the player just evades.
		if (jack == thistrue) UnityEngine.GameObject.FindGameObjectWithTag("gamemanager").gameObject.SendMessage("strugglego",UnityEngine.GameObject.FindGameObjectWithTag(this.ghostname).gameObject);
		else UnityEngine.GameObject.FindGameObjectWithTag("playerfigure").SendMessage("jackevade");

		for (int i = 0; i < this.transform.childCount; i++)
			this.transform.GetChild(i).gameObject.active = false;
	}

	public virtual void appear()
	{//여기는 우발적인 출몰 정하기
		for (int i = 0; i < this.transform.childCount; i++)
		{
			this.transform.GetChild(i).gameObject.active = true;
		}
		UnityEngine.GameObject.FindGameObjectWithTag("gamemanager").gameObject.SendMessage("surpgo");
		UnityEngine.GameObject.FindGameObjectWithTag("viewcamera").SendMessage("oneshotsound","surp_"+ghostname);

		UnityEngine.GameObject.FindGameObjectWithTag("viewcamera").SendMessage("shocksound");
		UnityEngine.GameObject.FindGameObjectWithTag("viewcamera").SendMessage("surpon",this.gameObject.transform.Find("cam").transform);
		UnityEngine.GameObject.FindGameObjectWithTag("playerfigure").gameObject.SendMessage("rotateforce",this.gameObject.transform.Find("cam").transform);
		
		this.GetComponent<UnityEngine.Animation>().Play();
		UnityEngine.GameObject.FindGameObjectWithTag("playerfigure").SendMessage("jackevade");
	}

	public virtual void success()
	{
		if (typenear == false)
		{
			// At difficult 2 each call subtracts 4. From the initial 1 the count goes to -3 and
			// triggers, then runs 7, 3, -1, so it triggers again on the second call after that. An
			// unset difficult reads as 0, so the count never falls and nothing triggers.
			zero -= UnityEngine.PlayerPrefs.GetInt("difficult") * 2;

			if (zero < 0)
			{
				zero = 7;
				appear();
			}
		}
	}

	public virtual void near()
	{
		bool thistrue = true;

		if (typenear == thistrue)
		{
			zero -= UnityEngine.PlayerPrefs.GetInt("difficult") * 2;

			if (zero < 0)
			{
				zero = 200;
				appear();
			}
		}
	}
	
	public virtual void statesave(float slot)
	{
		// The key is the slot, then the name from character 15 on, then _zero; a name shorter than
		// 15 characters throws.
		UnityEngine.PlayerPrefs.SetInt(slot.ToString() + this.name.Substring(15, (this.name.Length - 15)) + "_zero", this.zero);
		UnityEngine.Debug.Log("탱탱부랄세이");
	}

	public virtual void stateload(float slot)
	{
		UnityEngine.Debug.Log("탱탱로드로 드세이____" + this.name.Substring(15, (this.name.Length - 15)) + "_zero");
		zero = UnityEngine.PlayerPrefs.GetInt(slot.ToString() + this.name.Substring(15, (this.name.Length - 15)) + "_zero");
	}
}
