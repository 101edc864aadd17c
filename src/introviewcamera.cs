/*
 * Plays a scripted intro cutscene. Each frame the camera eases toward whatever GameObject
 * targetcamera points at. nextcinema advances a numbered step that retargets the camera, starts
 * animations and narration, and arms a countdown. Update runs that countdown down and calls
 * nextcinema when it expires, so steps chain until one sets no delay. shake stores a pose that
 * Update then jitters around while shake_intensity decays, and step 16 loads scene 1.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class introviewcamera : MonoBehaviour
{
	public AudioClip recordsoundclip;

	public AudioClip onesoundclip;

	public GameObject targetcamera;

	private float speedorigin;

	/// <summary>
	/// Easing rate for Update, multiplied by Time.deltaTime to give the Lerp/Slerp fraction;
	/// several cinema steps and speedchange reassign it.
	/// </summary>
	private float speed = 0.2f;

	private Vector4 cameraAngles;

	private Vector3 cameraPos;

	/// <summary>
	/// Pose captured by shake; while shaking, Update places the camera around this point instead of
	/// following targetcamera.
	/// </summary>
	public Vector3 originPosition;

	public Quaternion originRotation;

	/// <summary>
	/// Subtracted from shake_intensity once per frame, not per second, so how long a shake lasts
	/// depends on frame rate.
	/// </summary>
	public float shake_decay;

	public float shake_intensity;

	public GameObject car;

	public GameObject carmini;

	public GameObject introsmi;

	public GameObject menucamera;

	public GameObject ca1m;

	public GameObject ca2m;

	public GameObject ca3m;

	public GameObject ca4m;

	public GameObject ca5m;

	public GameObject ca6m;

	public GameObject ca7m;

	public GameObject ca8m;

	public GameObject ca9m;

	public GameObject ca10m;

	public GameObject ca11m;

	public GameObject ca12m;

	public GameObject ca13m;

	public GameObject ca14m;

	/// <summary>
	/// Current cutscene step; nextcinema increments it before acting, so 0 means nothing has played
	/// and the first call runs step 1.
	/// </summary>
	public  int cinemastep;

	public GameObject semi;

	public GameObject heri;

	public GameObject gain;

	private int scanstep;

	/// <summary>
	/// Countdown in tenths of a second until the next step; 0 means no step is pending.
	/// </summary>
	private float nextterm;

	public  void clipsound( string namae )
	{
		// Loads Resources/sound/<namae> into the shared AudioSource and plays it, cutting off
		// whatever clip it was playing.
		recordsoundclip = ((AudioClip)(Resources.Load( "sound/" + namae )));
		GetComponent<AudioSource>().clip = recordsoundclip;
		GetComponent<AudioSource>().Play();
	}

	public  void oneshotsound( string namae )
	{
		onesoundclip = ((AudioClip)(Resources.Load( "sound/" + namae )));
		// Plays on a temporary source at the camera's current position, so it overlaps the
		// AudioSource clip rather than replacing it.
		AudioSource.PlayClipAtPoint( onesoundclip, transform.position, 1 );
	}

	public virtual IEnumerator Start()
	{
		// Waits one frame before hiding semi, heri and gain; steps 5, 9 and 12 turn them back on.
		yield return null;
		semi.SetActive( false );
		heri.SetActive( false );
		gain.SetActive( false );
	}

	public  void speedchange( float camspeed )
	{
		speed = camspeed;
	}

	public  void Update()
	{
		cameraPos = targetcamera.transform.position;
		cameraAngles = targetcamera.transform.eulerAngles;
		// The fraction speed*deltaTime gives an exponential approach: at speed 2 and 60 fps the
		// camera covers about 3.3% of the remaining distance each frame.
		transform.position = Vector3.Lerp( transform.position, cameraPos, speed * Time.deltaTime );
		Quaternion b = Quaternion.Euler( cameraAngles );
		transform.rotation = Quaternion.Slerp( transform.rotation, b, speed * Time.deltaTime );
		// While shaking, the follow result above is overwritten, so the camera jitters around
		// originPosition rather than tracking the target.
		if ( !(shake_intensity <= 0) )
		{
			transform.position = originPosition + (Random.insideUnitSphere * shake_intensity);
			// Each quaternion component is offset by up to plus or minus 0.2 times the current
			// intensity.
			transform.rotation = new Quaternion( (originRotation.x + ((Random.Range( -shake_intensity, shake_intensity ) * 0.2f))), (originRotation.y + ((Random.Range( -shake_intensity, shake_intensity ) * 0.2f))), (originRotation.z + ((Random.Range( -shake_intensity, shake_intensity ) * 0.2f))), (originRotation.w + ((Random.Range( -shake_intensity, shake_intensity ) * 0.2f))) );
			shake_intensity -= shake_decay;
		}
		if ( nextterm != 0 )
		{
			// Ticks 10 units per second and fires once below 1, so delay(65) advances after about
			// 6.4 seconds.
			nextterm -= 10 * Time.deltaTime;
			if ( !(nextterm >= 1) )
			{
				// Zeroed before nextcinema so the new step's delay call can rearm it; a step that
				// sets no delay leaves it at 0 and the chain stops.
				nextterm = 0;
				nextcinema();
			}
		}
	}

	public  void delay( int term )
	{
		// Arms the Update countdown; delay(0) cancels any pending step because Update only counts
		// while the value is nonzero.
		nextterm = term;
	}

	public  void nextcinema()
	{
		// Steps are separate if blocks keyed on the incremented counter; shots that copy the
		// anchor's pose cut instantly, while steps 5 and 7 only retarget, so the camera glides
		// there.
		cinemastep++;
		Debug.Log( "cinemastep  :  " + cinemastep );
		if ( cinemastep == 1 )
		{
			speed = 2;
			car.GetComponent<Animation>().Play( "intro1" );
			targetcamera = ca1m;
			// Only position is snapped here, so the first shot still rotates into place.
			transform.position = ca1m.transform.position;
			ca1m.GetComponent<Animation>().Rewind();
			ca1m.GetComponent<Animation>().Play();
			clipsound( "record01" );
			delay( 65 );
			introsmi.SendMessage( "smiappear", "01" );
			introsmi.SendMessage( "smistart", "01" );
		}
		if ( cinemastep == 2 )
		{
			targetcamera = ca2m;
			transform.position = ca2m.transform.position;
			transform.rotation = ca2m.transform.rotation;
			ca2m.GetComponent<Animation>().Rewind();
			ca2m.GetComponent<Animation>().Play();
			clipsound( "record02" );
			delay( 90 );
			introsmi.SendMessage( "smiappear", "02" );
		}
		if ( cinemastep == 3 )
		{
			speed = 0.3f;
			targetcamera = ca3m;
			transform.position = ca3m.transform.position;
			transform.rotation = ca3m.transform.rotation;
			ca3m.GetComponent<Animation>().Rewind();
			ca3m.GetComponent<Animation>().Play();
			clipsound( "record03" );
			delay( 70 );
			introsmi.SendMessage( "smiappear", "03" );
		}
		if ( cinemastep == 4 )
		{
			speed = 0.3f;
			car.GetComponent<Animation>().Play( "isaku4" );
			targetcamera = ca4m;
			transform.position = ca4m.transform.position;
			transform.rotation = ca4m.transform.rotation;
			clipsound( "record04" );
			ca4m.GetComponent<Animation>().Rewind();
			ca4m.GetComponent<Animation>().Play();
			delay( 80 );
			introsmi.SendMessage( "smiappear", "04" );
		}
		if ( cinemastep == 5 )
		{
			semi.SetActive( true );
			semi.GetComponent<Animation>().Play();
			speed = 6;
			targetcamera = ca5m;
			clipsound( "record05" );
			ca5m.GetComponent<Animation>().Play();
			delay( 33 );
			introsmi.SendMessage( "thishide" );
		}
		if ( cinemastep == 6 )
		{
			semi.SetActive( false );
			targetcamera = ca6m;
			car.GetComponent<Animation>().Play( "isaku6" );
			transform.position = ca6m.transform.position;
			transform.rotation = ca6m.transform.rotation;
			// record05 from step 5 keeps playing on the AudioSource because this step uses the
			// one-shot path.
			oneshotsound( "record07" );
			delay( 7 );
		}
		if ( cinemastep == 7 )
		{
			speed = 4;
			car.GetComponent<Animation>().Play( "carzig" );
			targetcamera = ca7m;
			delay( 31 );
		}
		if ( cinemastep == 8 )
		{
			car.GetComponent<Animation>().Rewind();
			transform.position = ca8m.transform.position;
			transform.rotation = ca8m.transform.rotation;
			targetcamera = ca8m;
			clipsound( "record08" );
			car.GetComponent<Animation>().Rewind( "carzig" );
			car.GetComponent<Animation>()["carzig"].time = 0;
			car.GetComponent<Animation>().Play( "isaku8" );
			delay( 22 );
			introsmi.SendMessage( "smiappear", "05" );
		}
		if ( cinemastep == 9 )
		{
			heri.SetActive( true );
			heri.GetComponent<Animation>().Play();
			transform.position = ca9m.transform.position;
			transform.rotation = ca9m.transform.rotation;
			targetcamera = ca9m;
			clipsound( "record09" );
			delay( 20 );
			introsmi.SendMessage( "thishide" );
		}
		if ( cinemastep == 10 )
		{
			speed = 6;
			transform.position = ca10m.transform.position;
			transform.rotation = ca10m.transform.rotation;
			targetcamera = ca10m;
			clipsound( "record10" );
			carmini.GetComponent<Animation>().Play( "brokencaranim" );
			ca10m.GetComponent<Animation>().Play();
			delay( 33 );
			// Called after the snap above, so the shake centres on the ca10m pose.
			shake( 2 );
		}
		if ( cinemastep == 11 )
		{
			transform.position = ca11m.transform.position;
			transform.rotation = ca11m.transform.rotation;
			targetcamera = ca11m;
			carmini.GetComponent<Animation>().Play( "carend" );
			clipsound( "record11" );
			delay( 100 );
			shake( 4 );
		}
		if ( cinemastep == 12 )
		{
			gain.SetActive( true );
			transform.position = ca12m.transform.position;
			transform.rotation = ca12m.transform.rotation;
			targetcamera = ca12m;
			clipsound( "record12" );
			ca12m.GetComponent<Animation>().Play();
			delay( 90 );
		}
		if ( cinemastep == 13 )
		{
			gain.GetComponent<Animation>().Play();
			transform.position = ca13m.transform.position;
			transform.rotation = ca13m.transform.rotation;
			targetcamera = ca13m;
			clipsound( "record13" );
			delay( 90 );
			ca13m.GetComponent<Animation>().Play();
		}
		if ( cinemastep == 14 )
		{
			gain.GetComponent<Animation>().Play( "idle" );
			transform.position = ca14m.transform.position;
			transform.rotation = ca14m.transform.rotation;
			targetcamera = ca14m;
			clipsound( "record14" );
			ca14m.GetComponent<Animation>().Play();
			delay( 90 );
		}
		// No delay is set, so the sequence waits here until nextcinema is called again.
		if ( cinemastep == 15 )
		{
			introsmi.SendMessage( "tuto1appear" );
			Debug.Log( "endendend" );
		}
		if ( cinemastep == 16 )
		{
			Application.LoadLevel( 1 );
			Debug.Log( "endendend" );
		}
	}

	public  void shake( float lev )
	{
		originPosition = transform.position;
		originRotation = transform.rotation;
		// lev 2 gives intensity 0.09 with decay 0.003, about 30 frames; lev 4 gives 0.15 with
		// decay 0.002, about 75 frames.
		shake_intensity = 0.03f + (0.03f * lev);
		shake_decay = 0.004f - (lev * 0.0005f);
	}

	public virtual void Main()
	{
	}
}
