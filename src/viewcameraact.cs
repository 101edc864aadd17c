/// <summary>
/// Eases a camera each frame toward the object in targetcamera and crossfades looping sounds to
/// match. Messages for tries, path moves, struggles, surprises and game over each pick a target, a
/// speed and a source. The stop methods return to the idle indoor or outdoor pair chosen by
/// indoorbool. audiofade passes the audible role on through oldaudio, and shake and the transon and
/// surpon coroutines override the eased pose for a set number of frames.
/// </summary>
[System.Serializable]
public class viewcameraact : UnityEngine.MonoBehaviour
{
	/// <summary>
	/// Update eases position and rotation toward this object; while it is null, easing does not
	/// move the camera.
	/// </summary>
	public UnityEngine.GameObject targetcamera= null;
	private UnityEngine.AudioSource movaudio = null;
	private UnityEngine.AudioSource blocaudio = null;
	private UnityEngine.AudioSource rainaudio = null;
	private UnityEngine.AudioSource tryaudio = null;
	private UnityEngine.AudioSource muteaudio = null;
	/// <summary>
	/// This is the source currently heard; each audiofade fades it out and then replaces it with
	/// the new source.
	/// </summary>
	public UnityEngine.AudioSource oldaudio = null;
	private UnityEngine.AudioSource localaudio  = null;
	private UnityEngine.AudioSource doomaudio = null;
	private UnityEngine.AudioSource idleaudio = null;
	private UnityEngine.AudioSource struggleaudio = null;
	private UnityEngine.AudioClip shocksoundclip = null;
	private UnityEngine.AudioClip oneshotsoundclip = null;
	private float speedorigin= 0;
	/// <summary>
	/// The easing factor is multiplied by deltaTime each frame, so 2 at 60 frames per second closes
	/// about 3% of the remaining gap per frame.
	/// </summary>
	private float speed=2;
	private UnityEngine.Vector4 cameraAngles= new UnityEngine.Vector4(0,0,0,0);
	private UnityEngine.Vector3 cameraPos=new UnityEngine.Vector3(0,0,0);
	private UnityEngine.GameObject[] views = null;
	private UnityEngine.GameObject idlecamera = null;
	private UnityEngine.GameObject indoorcam = null;
	private UnityEngine.GameObject outdoorcam = null;
	private UnityEngine.GameObject getitemcam = null;
	private float randoma = 0;
	public float ww = 0;
	public float hh = 0;
	
	public UnityEngine.Vector3 originPosition = UnityEngine.Vector3.zero;
	public UnityEngine.Quaternion originRotation = new UnityEngine.Quaternion(0,0,0,0);
	public float shake_decay = 0;
	public float shake_intensity = 0;
	public pumpkin.display.MovieClip movecircle = null;
	public UnityEngine.GameObject maincamera = null;
	public UnityEngine.Texture2D img = null;
	public float imgnum = 11212;
	public float moveterm = 0;

	public virtual void Start()
	{
		indoorcam = this.transform.parent.Find("indoorcam").gameObject;
		outdoorcam = this.transform.parent.Find("outdoorcam").gameObject;
		getitemcam = this.transform.parent.Find("getitemcamera").gameObject;
		idlecamera = outdoorcam;

		movaudio = this.gameObject.AddComponent(typeof(UnityEngine.AudioSource)) as UnityEngine.AudioSource; 
		rainaudio = this.gameObject.AddComponent(typeof(UnityEngine.AudioSource)) as UnityEngine.AudioSource; 
		tryaudio = this.gameObject.AddComponent(typeof(UnityEngine.AudioSource)) as UnityEngine.AudioSource;
		muteaudio = this.gameObject.AddComponent(typeof(UnityEngine.AudioSource)) as UnityEngine.AudioSource;
		doomaudio = this.gameObject.AddComponent(typeof(UnityEngine.AudioSource)) as UnityEngine.AudioSource;
		struggleaudio = this.gameObject.AddComponent(typeof(UnityEngine.AudioSource)) as UnityEngine.AudioSource;
		blocaudio = this.gameObject.AddComponent(typeof(UnityEngine.AudioSource)) as UnityEngine.AudioSource;

		movaudio.clip = (UnityEngine.Resources.Load("Sound/try_path",typeof(UnityEngine.AudioClip)) as UnityEngine.AudioClip);
		rainaudio.clip = (UnityEngine.Resources.Load("Sound/loop_rain",typeof(UnityEngine.AudioClip)) as UnityEngine.AudioClip);
		tryaudio.clip = (UnityEngine.Resources.Load("Sound/try_getitem",typeof(UnityEngine.AudioClip)) as UnityEngine.AudioClip);
		muteaudio.clip = (UnityEngine.Resources.Load("Sound/loop_mute",typeof(UnityEngine.AudioClip)) as UnityEngine.AudioClip);
		doomaudio.clip = (UnityEngine.Resources.Load("Sound/loop_indoor",typeof(UnityEngine.AudioClip)) as UnityEngine.AudioClip);
		struggleaudio.clip = (UnityEngine.Resources.Load("Sound/loop_struggle",typeof(UnityEngine.AudioClip)) as UnityEngine.AudioClip);
		blocaudio.clip = (UnityEngine.Resources.Load("Sound/try_bloc",typeof(UnityEngine.AudioClip)) as UnityEngine.AudioClip);

		this.oldaudio = muteaudio;

		rainaudio.loop = true;
		doomaudio.loop = true;
		struggleaudio.loop = true;
		allunview();
		indoorbool(false);
		idleaudio = rainaudio; 
		StartCoroutine(audiofade(idleaudio,1));

		ww = UnityEngine.Screen.width;
		hh = UnityEngine.Screen.height;
	}

	public virtual void Update()
	{
		if (targetcamera != null)
		{
			cameraPos = targetcamera.transform.position;
			cameraAngles = targetcamera.transform.eulerAngles;
			// Lerp and Slerp clamp their factor to 1, so if speed times deltaTime exceeds 1 the
			// camera snaps straight onto the target.
			this.transform.position = UnityEngine.Vector3.Lerp(this.transform.position, cameraPos, (speed * UnityEngine.Time.deltaTime));
			UnityEngine.Quaternion rotate = UnityEngine.Quaternion.Euler(cameraAngles);
			this.transform.rotation = UnityEngine.Quaternion.Slerp(this.transform.rotation, rotate, (speed * UnityEngine.Time.deltaTime));
		}

		// Shake runs after easing in the same Update, so while intensity is positive it overwrites
		// the eased pose with a random offset around the pose saved by shake.
		if (!(shake_intensity <= 0))
		{
			this.transform.position = (originPosition + (UnityEngine.Random.insideUnitSphere * shake_intensity));
			this.transform.rotation = new UnityEngine.Quaternion((originRotation.x + ((UnityEngine.Random.Range(-shake_intensity,shake_intensity) * 0.2f))),(originRotation.y + ((UnityEngine.Random.Range(-shake_intensity,shake_intensity) * 0.2f))),(originRotation.z + ((UnityEngine.Random.Range(-shake_intensity,shake_intensity) * 0.2f))),(originRotation.w + ((UnityEngine.Random.Range(-shake_intensity,shake_intensity) * 0.2f))));
			// With shake(1), intensity starts at 0.06 and loses 0.0035 each frame, so the shake
			// ends after 18 frames.
			shake_intensity -= shake_decay;
		}
	}

	public virtual void speedchange(float camspeed)
	{
		speed = camspeed;
	}
	/// <summary>
	/// Crossfades from oldaudio to a2. t rises by deltaTime/duration up to 1 while the old volume
	/// falls from 1 to 0 and a2 rises from 0 to 1; at 60 frames per second, a duration of 1 takes
	/// about 60 frames. The old source is silenced, not stopped.
	/// </summary>
	public virtual System.Collections.IEnumerator audiofade (UnityEngine.AudioSource a2, float duration)
	{		
		oldaudio.volume = 1;
		a2.volume = (0f);
		float v0 = oldaudio.volume;
		a2.Play();

		float t = 0;
	// oldaudio is read from the field every frame, so a second fade begun before this one ends
	// fades the same old source, and whichever fade ends last sets oldaudio.
	while (t < 1){
		t = UnityEngine.Mathf.Clamp01 (t + UnityEngine.Time.deltaTime / duration );
		oldaudio.volume = (1 - t);
		a2.volume = (t * v0);
		yield return null;
			
			if (t > 0.9f)
			{
				oldaudio.volume = 0;
				a2.volume = 1;
			}
			
	}	
 
	oldaudio = a2;



	}

	public virtual void shocksound()
	{
		// With whole-number bounds Range picks 1 to 5, so one of shock1 to shock5 is loaded.
		randoma = UnityEngine.Random.Range(1,6);
		shocksoundclip = (UnityEngine.Resources.Load("sound/shock" + randoma,typeof(UnityEngine.AudioClip)) as UnityEngine.AudioClip);
		UnityEngine.AudioSource.PlayClipAtPoint(shocksoundclip,this.transform.position,1);
	}

	public virtual void oneshotsound(string namae)
	{
		// Loads the clip by name under sound/, for example surp_ plus a ghost name;
		// PlayClipAtPoint plays it once at the camera's position.
		oneshotsoundclip = (UnityEngine.Resources.Load("sound/" + namae) as UnityEngine.AudioClip);
		UnityEngine.AudioSource.PlayClipAtPoint(oneshotsoundclip,this.transform.position,1);
	}

	public virtual void shake (float lev)
	{
		originPosition = this.transform.position;
		originRotation = this.transform.rotation;
		// Higher levels shake harder and longer: lev 1 gives intensity 0.06 and decay 0.0035,
		// while lev 2 gives 0.09 and 0.003.
		shake_intensity = 0.03f + (0.03f * lev);
		shake_decay = 0.004f - (lev * 0.0005f);
	}
	public virtual void unview(UnityEngine.GameObject obj)
	{
		
		// The Transform list includes obj itself and every active descendant, so each renderer
		// under obj is hidden while the objects stay active.
		object[] comps = obj.gameObject.GetComponentsInChildren(typeof(UnityEngine.Transform));
		int index = 0;
		for (; index < comps.Length; index++)
		{
			if ((((UnityEngine.Transform)comps[index]).GetComponent<UnityEngine.Renderer>() != null))
				((UnityEngine.Transform)comps[index]).GetComponent<UnityEngine.Renderer>().enabled = false;
		}
	}

	public virtual void allunview()
	{
		views = UnityEngine.GameObject.FindGameObjectsWithTag ("views");
		for (int startCounter=0; startCounter<views.Length; startCounter++)
		{
			unview(views[startCounter]);
		}
	}

	public virtual void cloudmove(float joy)
	{
	moveterm -= (joy / 250f);
	}
	
	public virtual void trystartassent(UnityEngine.GameObject trytarget)
	{
		// The kind is read from characters 5 to 8 of the target's name. A name shorter than 9
		// characters throws, and a name matching none of the kinds leaves the camera and sound
		// unchanged.
		if (trytarget.name.Substring(5,4)=="view" || trytarget.name.Substring(5,4)=="bloc" || trytarget.name.Substring(5,4)=="numl")
		{
			targetcamera = trytarget.transform.Find("_spotview").gameObject;
			StartCoroutine(audiofade(blocaudio,1));
			speedchange(1.0f);
			
		}
		if (trytarget.name.Substring(5,4)=="geti")
		{
			targetcamera = getitemcam;
			StartCoroutine(audiofade(tryaudio,1f));
			speedchange(1.7f);
		}
		if (trytarget.name.Substring(5,4)=="usei")
		{
			targetcamera = trytarget.transform.Find("_spotview").gameObject;
			StartCoroutine(audiofade(tryaudio,1f));
			speedchange(0.7f);
			
		}
	}
	public virtual void trystopassent()
	{
		targetcamera = idlecamera;
		StartCoroutine(audiofade(idleaudio,1.0f));
		speedchange(2f);
	}
	public virtual System.Collections.IEnumerator movestartassent (UnityEngine.GameObject targetpath)
	{
		targetcamera = targetpath.transform.Find("_pathview").gameObject;
		StartCoroutine(audiofade(movaudio,1f));
		speedchange(2.5f);
		// Fast easing lasts 22 frames: the break happens at i 21, after its yield, so the limit of
		// 30 is never reached.
		for (int i=0; i<30; i++)
		{
			yield return null;
			if (i>20)
			{
				speedchange(1f);
				break;
			}
		}
	}
	public virtual void movestopassent()
	{
		targetcamera = idlecamera;
		speedchange(2f);
		StartCoroutine(audiofade(idleaudio,1f));
	}
	public virtual void indoorbool(bool boo)
	{
		bool thisgo = true;
		if (boo == thisgo)
		{
			// Only picks the idle pair and snaps the target; the audio switches at the next fade
			// to idleaudio.
			idlecamera = indoorcam;
			idleaudio = doomaudio;
		}else
		{
			idleaudio= rainaudio;
			idlecamera = outdoorcam;
		}
		targetcamera = idlecamera;
	}

	public virtual void struggle(UnityEngine.GameObject wraith)
	{
		targetcamera = UnityEngine.GameObject.FindGameObjectWithTag("struggle1cam");
		speedchange(3f);
		shocksound();
		StartCoroutine(audiofade(struggleaudio,1.0f));
	}

	public virtual void struggleoff()
	{
		oneshotsound("success_sesc");
		targetcamera = idlecamera;
		speedchange(1f);
		StartCoroutine(audiofade(idleaudio,1.0f));
	}

	public virtual void activestop()
	{
		StartCoroutine(audiofade(muteaudio,1.0f));
		this.gameObject.GetComponent<UnityEngine.Camera>().enabled = false;
	}
	public virtual void activestart()
	{
		StartCoroutine(audiofade(idleaudio,1.0f));
		this.gameObject.GetComponent<UnityEngine.Camera>().enabled = true;
	}

	public virtual void distancechange()
	{
		// Any road other than road__land counts as indoors; movestopassent then fades in the newly
		// chosen idle sound.
		if (this.transform.parent.gameObject.GetComponent<playerspot>().localroad.name == "road__land") indoorbool(false);
		else indoorbool(true);
		
		UnityEngine.GameObject.FindGameObjectWithTag("ui_screen").SendMessage("distancechange");
		movestopassent();
	}

	public virtual void useisuccess()
	{
		targetcamera = idlecamera;
		speedchange(1f);
	}
	
	public virtual void appearon(UnityEngine.Transform target)
	{
		shocksound();
		this.transform.LookAt(target.position);
	}
	public virtual System.Collections.IEnumerator transon(UnityEngine.Transform target)
	{
		// Coroutines resumed by yield return null run after Update, so for 20 frames this pose
		// replaces the eased one, and easing then resumes from here.
		for (int i = 0; i < 20; i++)
		{
			this.transform.position = target.transform.Find("cam").transform.position;
			this.transform.LookAt(target.transform.Find("semihair001").transform.position);

			yield return null;
		}
	}

		public virtual System.Collections.IEnumerator surpon(UnityEngine.Transform target)
	{
	
		// Pins the camera the same way for 40 frames, copying the target's rotation instead of
		// aiming at a child.
		for (int i = 0; i < 40; i++)
		{
			
			this.transform.position = target.position;
			this.transform.rotation = target.rotation;
			yield return null;
		}
	}

	public virtual void gameover()
	{
		StartCoroutine(audiofade(muteaudio,1f));
		// Called first so the indoor camera is the idle one and targetcamera ends at getitemcam.
		indoorbool(true);
		targetcamera = getitemcam;
		getitemcam.SendMessage("targetchange", UnityEngine.GameObject.FindGameObjectWithTag("gainface").transform);
		oneshotsound("gaindeath");
		shake(1f);
	}
}
