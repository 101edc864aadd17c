/*
 * Draws and manages a Flash-clip hand-circle HUD on an overlay stage for the hotspot the player is
 * at, and relays presses on it to the parent object's gamemanager. Start builds the reusable
 * clips, localspoting shows icon, ring and intro animation for a new spot (tinted by spot kind,
 * with a 3D preview for one kind), and trystartassent/trystopassent add and remove the trying
 * layer. Clips are found and removed on the stage by the names set here, so removeswf only works
 * on clips named before being added.
 */
using UnityEngine;
using System.Collections;

using pumpkin.display;
using pumpkin.events;
using pumpkin.text;
using pumpkin.swf;

[System.Serializable]
public class uicamera_handcircle : MonoBehaviour {

	/// <summary>
	/// Screen size in pixels, read once in Start; later resolution changes are not picked up.
	/// </summary>
	float ww, hh;
	/// <summary>
	/// Scale of the current screen against a 1280x800 layout, e.g. 1920x1200 gives 1.5 and 1.5.
	/// </summary>
	float per_x, per_y;

	Stage stage;

	public GameObject localspot;
	GameObject previewitem;       // プレビュー中のアイテムの本体を一時的に格納しておく変数

	Color strongcolor;

	GameObject getitemcamera;
	string spotstring;

	GameObject northcamera, southcamera, previewcamera;

	public MovieClip deactive, activecircle, activeicon, appearcircle, tryingcircle, trybackclip, spacekey;

	/// <summary>
	/// The three clips built here are reused for every spot and only recolored by localspoting, so
	/// Start must run before any other method.
	/// </summary>
	public virtual void Start () {
		northcamera = GameObject.FindGameObjectWithTag("north").gameObject;
		southcamera = GameObject.FindGameObjectWithTag("south").gameObject;
		previewcamera = transform.Find ("sensor").gameObject;
		stage = GetComponent<MovieClipOverlayCameraBehaviour> ().stage;
		ww = Screen.width;
		hh = Screen.height;
		per_x = ww / 1280;
		per_y = hh / 800;
		this.handswfload ();
		this.strongcolor.r = 0;
		this.strongcolor.g = 0;
		this.strongcolor.b = 0;
		this.activecircle = new MovieClip("Flashs/handcircle.swf:active");
		this.tryingcircle = new MovieClip("Flashs/handcircle.swf:try");
		this.trybackclip = new MovieClip("Flashs/handcircle.swf:"+"tryscreen");
	}

	/// <summary>
	/// Doubles the layout scale and leaves position unchanged, giving a full-screen layer such as
	/// the try backdrop.
	/// </summary>
	public virtual void screenswfinit (MovieClip targetswf) {
		targetswf.scaleX = per_x * 2;
		targetswf.scaleY = per_y * 2;
		targetswf.buttonMode = false;
		stage.addChild (targetswf);
	}

	public virtual void handswfload () {
		this.deactive = new MovieClip("Flashs/handcircle.swf:deactive");
		this.deactive.name = "deactive";
		StartCoroutine (this.handswfinit (this.deactive));
	}

	/// <summary>
	/// Places the clip 140 scaled units in from the bottom-right corner and fades it in. Alpha
	/// grows by 0.02*i per 0.05 s step from 0.4, e.g. 0.42, 0.48, 0.6, so it passes 1 by the eighth
	/// step; the loop runs 29 steps, about 1.45 s.
	/// </summary>
	public virtual IEnumerator handswfinit (MovieClip targetswf) {
		targetswf.scaleX = per_x;
		targetswf.scaleY = per_x;
		targetswf.x = ww - 140 * per_x;
		targetswf.y = hh - 140 * per_y;
		stage.addChild (targetswf);
		targetswf.alpha = 0.4f;
		for (int i = 1; i < 30; i++) {
			targetswf.alpha = targetswf.alpha+0.02f*i;
			yield return new WaitForSeconds (0.05f);
		}
	}

	public virtual void spotfard (GameObject spot) {              //NCamera用
		if (previewitem != null) Destroy(previewitem);
		this.removeswf ("activecircle");
		this.removeswf ("activeicon");
	}

	public virtual void appeardelete () {               //アピアサインが終了したら
		// Checked every frame; removal starts within the last two frames because the clip does not
		// loop.
		if (appearcircle.currentFrame >= appearcircle.totalFrames - 2) {
			this.removeswf("appearcircle");
		}
	}

	/// <summary>
	/// spot.name must have at least 9 characters, since characters 5 to 8 select the icon clip and
	/// the tint. The previous icon, ring and space-key clips are removed first so names stay unique
	/// on the stage.
	/// </summary>
	public virtual void localspoting (GameObject spot){          //SCamera用
		localspot = spot;
		Destroy (previewitem);
		this.removeswf ("activeicon");
		this.removeswf ("activecircle");
		this.removeswf ("spacekey");
		this.activeicon = new MovieClip ("Flashs/handcircle.swf:"+spot.name.Substring(5,4)+"_icon");
		this.activecircle.buttonMode = true;
		this.activecircle.addGameObjectEventListener (MouseEvent.MOUSE_DOWN, this.gameObject, "trybtnpress");

		this.activeicon.name = "activeicon";
		this.activecircle.name = "activecircle";
		this.appearcircle = new MovieClip ("Flashs/handcircle.swf:" + "appear");
		this.appearcircle.name = "appearcircle";
		this.appearcircle.addEventListener (CEvent.ENTER_FRAME, e => appeardelete ());     //アピアサインが終了したかの確認
		this.appearcircle.looping = false;

		this.spacekey = new MovieClip ("Flashs/handcircle.swf:" + "spacekey");
		this.spacekey.addEventListener (CEvent.ENTER_FRAME, e => spacedelete ());          //スペースキーのアニメーション終了を確認する
		this.spacekey.looping = false;
		this.spacekey.name = "spacekey";

		// The space-key hint is shown only when the stored device setting is "web" or "ste".
		if (PlayerPrefs.GetString ("device") == "web" || PlayerPrefs.GetString ("device") == "ste")StartCoroutine (this.handswfinit (this.spacekey));
		StartCoroutine (this.handswfinit(this.appearcircle));
		StartCoroutine (this.handswfinit(this.activeicon));
		StartCoroutine (this.handswfinit(this.activecircle));

		// A kind matching none of these checks keeps whatever tint the shared clips had from the
		// previous spot.
		if (spot.name.Substring (5, 4) == "view") {
			this.activecircle.colorTransform = new Vector4(0,0,0.8f,1);
			this.appearcircle.colorTransform = new Vector4(0,0,0.8f,1);
			this.tryingcircle.colorTransform = new Vector4(0,0,0.8f,1);
			this.trybackclip.colorTransform = new Vector4(0,0,0.8f,1);
		}
		if (spot.name.Substring (5, 4) == "bloc") {
			this.activecircle.colorTransform = new Vector4(0.8f,0,0.8f,1);
			this.appearcircle.colorTransform = new Vector4(0.8f,0,0.8f,1);
			this.tryingcircle.colorTransform = new Vector4(0.8f,0,0.8f,1);
			this.trybackclip.colorTransform = new Vector4(0.8f,0,0.8f,1);
		}
		if (spot.name.Substring (5, 4) == "numl") {
			this.activecircle.colorTransform = new Vector4(0.7f,0.7f,0,1);
			this.appearcircle.colorTransform = new Vector4(0.7f,0.7f,0,1);
			this.tryingcircle.colorTransform = new Vector4(0.7f,0.7f,0,1);
			this.trybackclip.colorTransform = new Vector4(0.7f,0.7f,0,1);
		}
		if (spot.name.Substring (5, 4) == "usei") {
			this.activecircle.colorTransform = new Vector4(0,0.8f,0,1);
			this.appearcircle.colorTransform = new Vector4(0,0.8f,0,1);
			this.tryingcircle.colorTransform = new Vector4(0,0.8f,0,1);
			this.trybackclip.colorTransform = new Vector4(0,0.8f,0,1);
		}
		if (spot.name.Substring (5, 4) == "geti") {
			this.activecircle.colorTransform = new Vector4(0.8f,0,0,1);
			this.appearcircle.colorTransform = new Vector4(0.8f,0,0,1);
			this.tryingcircle.colorTransform = new Vector4(0.8f,0,0,1);
			this.trybackclip.colorTransform = new Vector4(0.8f,0,0,1);
			// The preview copy spawns at the sensor, turned 180 degrees about Y, then is pushed 1
			// unit along Z and parented to the sensor so it follows it. It is destroyed by
			// spotfard, movesuccessbefore or the next localspoting.
			this.previewitem = Instantiate(spot, previewcamera.transform.position, Quaternion.Euler(0,180,0));
			this.previewitem.GetComponent<Renderer>().materials[0].SetColor ("_Color", strongcolor);
			Vector3 previewpos = this.previewitem.transform.position;
			previewpos.z = this.previewitem.transform.position.z + 1;
			this.previewitem.transform.position = previewpos;
			this.previewitem.SendMessage("previews");
			previewitem.name = "previewitem";
			// The tag is set to Untagged so lookups by the original hotspot's tag do not find the
			// preview copy.
			previewitem.tag = "Untagged";
			previewitem.transform.parent = previewcamera.transform;
		}
	}

	public virtual void trybtnpress () {                  //ギミックへTryを要請する
		// A try is requested only while a spot is set and the manager reports "freeact".
		if (localspot != null) {
			if (stage.getChildByName ("activecircle").name != null) {
				if (transform.parent.gameObject.GetComponent<gamemanager> ().playerstate == "freeact")transform.parent.gameObject.SendMessage ("tryrequest",localspot);
			}
		}
	}

	/// <summary>
	/// Adds a full-screen backdrop listening for mouse-up, so releasing anywhere ends the try
	/// through tryscreenrelease.
	/// </summary>
	public virtual void trystartassent () {           //trying状態に移行する
		this.tryingcircle.name = "tryingcircle";
		this.tryingcircle.buttonMode = false;
		StartCoroutine( this.handswfinit (this.tryingcircle));
		this.trybackclip.looping = false;
		this.trybackclip.name = "trybackclip";
		this.screenswfinit (this.trybackclip);
		this.trybackclip.buttonMode = true;
		this.trybackclip.addGameObjectEventListener (MouseEvent.MOUSE_UP, this.gameObject, "tryscreenrelease");
	}

	public virtual void tryscreenrelease () {                            //TryScreen上でのボタンリリースは、ここで受け取るとともに、Try実行を終了する
		print (transform.parent.gameObject.GetComponent<gamemanager> ().playerstate);
		// "try" ends the attempt, "freeact" asks to stop after success; any other state is
		// ignored.
		if (transform.parent.gameObject.GetComponent<gamemanager> ().playerstate == "try") transform.parent.gameObject.SendMessage ("trystoprequest");
		else if (transform.parent.gameObject.GetComponent<gamemanager> ().playerstate == "freeact") transform.parent.gameObject.SendMessage ("successstoprequest");
	}

	public virtual void trystopassent () {                //Try実行が終了したときには、trying状態も終了する
		this.removeswf ("tryingcircle");
		this.removeswf ("trybackclip");
		this.removeswf ("appearcircle");
	}

	public virtual void removeswf (string namae) {
		// Does nothing when no child has that name, so it can be called for clips that were never
		// added.
		if (stage.getChildByName (namae) != null) stage.removeChild (stage.getChildByName(namae));
	}

	/// <summary>
	/// Turns off the spot's highlight and clears its clips before the move, then asks the player
	/// figure for the walking sound.
	/// </summary>
	public virtual void movesuccessbefore () {                //次ロケに移動する前にデリートコール
		if (previewitem != null) Destroy(previewitem);
		if (localspot != null) {
			localspot.SendMessage ("bright", false);
			this.spotfard (localspot);
			localspot = null;
		}
		GameObject.FindGameObjectWithTag ("playerfigure").SendMessage ("walksound");         //主人公に移動サウンド要請
	}

	/// <summary>
	/// Keyboard counterpart of tryscreenrelease with the same state mapping.
	/// </summary>
	public virtual void spacerelease () {            //Space解放
		print (transform.parent.gameObject.GetComponent<gamemanager> ().playerstate);
		if (transform.parent.gameObject.GetComponent<gamemanager> ().playerstate == "try") transform.parent.gameObject.SendMessage ("trystoprequest");
		else if (transform.parent.gameObject.GetComponent<gamemanager> ().playerstate == "freeact") transform.parent.gameObject.SendMessage ("successstoprequest");

	}

	public virtual void spacedelete () {                //スペースキーのアニメーション終了を確認する
		// Same last-two-frames check as appeardelete, run every frame for the space-key hint.
		if (spacekey.currentFrame >= spacekey.totalFrames - 2) {
			this.removeswf("spacekey");
		}
	}
}
