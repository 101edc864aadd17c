// The host's part of the two scenes that Unity would load: it creates the objects that the scripts
// look up, with their scripts and fields set as the scenes set them. No art: renderers stand blank.
using System;
using pumpkin.swf;
using UnityEngine;

public static class levels
{
	/// <summary>
	/// Only levels 0 and 1 build anything. Any other number leaves the scene empty after a load.
	/// </summary>
	public static void load(int level)
	{
		if (level == 0) level0();
		if (level == 1) level1();
	}

	/// <summary>
	/// Coordinates are offsets from the parent's position, applied before parenting: sensor at (0,
	/// -50, 0) under ui_hand at the origin lands at (0, -50, 0). Parts are added in the order
	/// given.
	/// </summary>
	static GameObject add(string name, GameObject parent, string tag, float x, float y, float z, params Type[] parts)
	{
		GameObject made = new GameObject(name);
		made.tag = tag;
		made.transform.position = new Vector3(x, y, z);
		if (parent != null)
		{
			made.transform.position = parent.transform.position + made.transform.position;
			made.transform.parent = parent.transform;
		}
		foreach (Type part in parts) made.AddComponent(part);
		return made;
	}

	// Level 0: the intro seen from the camera, the endless road under it and the menu's billing.
	public static void level0()
	{
		GameObject camera = add("introcamera", null, "MainCamera", 0, 2, -10, typeof(introviewcamera), typeof(AudioSource));
		introviewcamera intro = camera.GetComponent<introviewcamera>();
		// The fields ca1m to ca14m are found by name, so each needs a public field of that exact
		// name. For i = 3, ca3m stands at (9, 2, 3).
		for (int i = 1; i <= 14; i++)
			typeof(introviewcamera).GetField("ca" + i + "m").SetValue(intro, add("ca" + i + "m", null, "Untagged", i * 3, 2, i, typeof(Animation)));
		intro.targetcamera = intro.ca1m;
		intro.car = add("car", null, "Untagged", 0, 0, 0, typeof(Animation));
		intro.carmini = add("carmini", null, "Untagged", 40, 0, 5, typeof(Animation));
		intro.introsmi = add("introsmi", null, "Untagged", 0, 0, 0);
		intro.menucamera = add("menucamera", null, "Untagged", 0, 5, -20);
		intro.semi = add("semi", null, "Untagged", 10, 0, 8, typeof(Animation));
		intro.heri = add("heri", null, "Untagged", 20, 30, 8, typeof(Animation));
		intro.gain = add("gain", null, "Untagged", 30, 0, 12, typeof(Animation));
		add("roadpiece1", null, "Untagged", 0, 0, 0, typeof(roadpcs));
		add("roadpiece2", null, "Untagged", 0, 0, 70.65f, typeof(roadpcs));
		add("directlight", null, "Untagged", 0, 10, 0, typeof(directlightdead));
		// billsys shares the one menucamera object made for the intro.
		add("billsys", null, "Untagged", 0, 0, 0, typeof(billsys)).GetComponent<billsys>().menucamera = intro.menucamera;
	}

	// Level 1: the game. The player stands at the origin of road__land, with the item, the lock,
	// the view spot and the door in a row along x; road_house1f lies behind the door.
	public static void level1()
	{
		// gamemanager reaches ui_hand, ui_foot, ui_struggle and ui_item by Transform.Find on its
		// own children, so they must sit directly under it with these names.
		GameObject manager = add("gamemanager", null, "gamemanager", 0, 0, 0, typeof(gamemanager), typeof(developgui), typeof(keyboardcontrol));
		GameObject hand = add("ui_hand", manager, "ui_hand", 0, 0, 0, typeof(MovieClipOverlayCameraBehaviour), typeof(uicamera_handcircle));
		add("sensor", hand, "Untagged", 0, -50, 0);
		// The ui_foot tag is how path_common finds this object.
		GameObject foot = add("ui_foot", manager, "ui_foot", 0, 0, 0, typeof(MovieClipOverlayCameraBehaviour), typeof(uicamera_footcircle));
		GameObject struggle = add("ui_struggle", manager, "Untagged", 0, 0, 0, typeof(MovieClipOverlayCameraBehaviour), typeof(struggle_repeat));
		GameObject save = add("ui_save", manager, "Untagged", 0, 0, 0, typeof(uicamera_save));
		add("ui_item", manager, "Untagged", 0, 0, 0, typeof(uicamera_item));
		keyboardcontrol keys = manager.GetComponent<keyboardcontrol>();
		keys.ui_hand = hand; keys.ui_foot = foot; keys.ui_struggle = struggle; keys.ui_save = save;
		manager.GetComponent<developgui>().manager = manager;
		GameObject north = add("north", null, "north", 0, 0, 30);
		GameObject south = add("south", null, "south", 0, 0, -30);
		// uicamera_item moves kept items to the object tagged sourceready, so they leave the road
		// for a place far below it.
		add("sourceready", null, "sourceready", 0, -100, 0);

		GameObject land = add("road__land", null, "road", 0, 0, 0);
		GameObject house = add("road_house1f", null, "road", 0, 0, 20);
		add("display", land, "Untagged", 0, 0, 0);
		add("display", house, "Untagged", 0, 0, 0);

		// The playerspot tag is what gamemanager, joystick, path_common and uicamera_item look up.
		// The trigger command sends this object's Collider.
		GameObject player = add("playerspot", null, "playerspot", 0, 0, 0, typeof(playerspot), typeof(Collider));
		playerspot walker = player.GetComponent<playerspot>();
		walker.manager = manager; walker.startroad = land; walker.roads = new GameObject[] { land, house };
		// gamemanager sends its assents to whatever carries the viewcamera tag.
		add("viewcamera", player, "viewcamera", 0, 1.6f, -2, typeof(viewcameraact), typeof(Camera));
		add("indoorcam", player, "Untagged", 0, 1.5f, -1.5f);
		add("outdoorcam", player, "Untagged", 0, 2, -3);
		add("getitemcamera", player, "Untagged", 0, 1, -1);
		add("playerfigure", player, "playerfigure", 0, 0, 0);
		add("joystick", null, "joystick", 0, 0, 0, typeof(joystick));
		add("ui_screen", null, "ui_screen", 0, 0, 0);
		add("struggle1cam", null, "struggle1cam", 0, 1, -1);
		add("gainface", null, "gainface", 0, 1.5f, 1);

		GameObject figure = add("strugglefigure", null, "Untagged", 0, 10, 0, typeof(strugglefigure), typeof(blacking), typeof(Animation));
		figure.GetComponent<strugglefigure>().playerspot = player;
		figure.GetComponent<blacking>().body = add("body", figure, "Untagged", 0, 0, 0, typeof(Renderer));
		figure.GetComponent<blacking>().face = add("face", figure, "Untagged", 0, 0, 0, typeof(Renderer));
		// gamemanager sends struggle and struggleoff straight to this field, so it must be set.
		manager.GetComponent<gamemanager>().strugglefigure = figure;
		add("littlegirl", null, "littlegirl", 5, 0, 2);
		add("eunjin", null, "eunjin", 6, 0, 2);
		add("pianist", null, "pianist", 7, 0, 2);
		add("wraithhand", null, "Untagged", 5, 0, 1, typeof(wraithhand), typeof(Animation));

		// gamemanager.trysuccess reads characters 5 to 8 of a spot's name. spot_geti_screw gives
		// geti, so a finished try hands it to ui_item to keep.
		GameObject screw = add("spot_geti_screw", land, "Untagged", 1, 0, 0, typeof(spot_geticommon), typeof(Renderer));
		screw.GetComponent<Renderer>().materials[0].SetColor("_Color", new Color(0.5f, 0.4f, 0.3f, 1));
		// spot_numl_gatelock gives numl, so a finished try sends it unlocksuccess.
		GameObject gatelock = spot("spot_numl_gatelock", land, "numl", 3, typeof(spot_numlcommon));
		add("puzzle", gatelock, "Untagged", 0, 0, 0.5f);
		// The lock's opened mesh, and its key waiting out of reach under the road until the lock opens.
		add("mesh_gatelock001", land, "Untagged", 3, 0, 0);
		// The key sits 10 below the road at the lock's x and is handed to the lock as comingitem.
		gatelock.GetComponent<spot_numlcommon>().comingitem = add("spot_geti_gatekey", land, "Untagged", 3, -10, 0, typeof(spot_geticommon), typeof(Renderer));
		// spot_view_carwreck gives view. trysuccess broadcasts success, which also reaches the two
		// ghosts made under it.
		GameObject carwreck = spot("spot_view_carwreck", land, "view", 5, typeof(spot_viewcommon));
		ghost("surp_ghost_littlegirl", carwreck, "littlegirl", false, true);
		ghost("surp_ghost_pianist", carwreck, "pianist", true, false);
		// Each door's nextpath is the other door, and movesuccess sends the player to the nextpath
		// of the door tried. Going in at x 7 on the land arrives at the house's origin, (0, 0,
		// 20), and going out leads back.
		GameObject door = path("path_in_housedoor", land, 7);
		GameObject back = path("path_ou_housedoor", house, 0);
		door.GetComponent<path_common>().nextpath = back;
		back.GetComponent<path_common>().nextpath = door;

		endgocollider end = add("endgo", null, "Untagged", -3, 0, 0, typeof(endgocollider), typeof(Collider)).GetComponent<endgocollider>();
		end.north = north; end.south = south;
		GameObject bloc = add("bloc_demo", null, "bloc", -1.5f, 0, 0, typeof(demobloc), typeof(Collider));
		billingame billing = add("billingame", null, "Untagged", 0, 0, 0, typeof(billingame)).GetComponent<billingame>();
		billing.footcamera = foot; billing.bloc = bloc;
		foot.GetComponent<uicamera_footcircle>().billingame = billing.gameObject;
	}

	/// <summary>
	/// A spot stands on its road at offset x and has three children. For the lock at x 3, they are
	/// _spotmark at (3, 0, 0), _spottarget at (3, 0.5, 1) and _spotview at (3, 1.2, -1).
	/// </summary>
	static GameObject spot(string name, GameObject road, string tag, float x, Type script)
	{
		GameObject made = add(name, road, tag, x, 0, 0, script);
		add("_spotmark", made, "Untagged", 0, 0, 0, typeof(Renderer));
		add("_spottarget", made, "Untagged", 0, 0.5f, 1, typeof(Renderer));
		add("_spotview", made, "Untagged", 0, 1.2f, -1);
		return made;
	}

	static void ghost(string name, GameObject spot, string ghostname, bool typenear, bool jack)
	{
		// Each ghost stands 2 ahead in z of its spot, with a cam child 1.5 up and 1 back.
		surpriseghost made = add(name, spot, "Untagged", 0, 0, 2, typeof(surpriseghost), typeof(Animation)).GetComponent<surpriseghost>();
		made.ghostname = ghostname; made.typenear = typenear; made.jack = jack;
		add("cam", made.gameObject, "Untagged", 0, 1.5f, -1);
	}

	static GameObject path(string name, GameObject road, float x)
	{
		// path_common hides the _pathmark Renderer on Start and measures the player's distance to
		// _pathmark, so each path needs this child with a Renderer.
		GameObject made = add(name, road, "path", x, 0, 0, typeof(path_common));
		add("_pathmark", made, "Untagged", 0, 0, 0, typeof(Renderer));
		add("_pathview", made, "Untagged", 0, 1.5f, 1);
		return made;
	}
}
