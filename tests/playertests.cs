// Level 1 on foot: keys, coming near a spot, trying it, the number lock, the door and the game
// manager's requests.
using UnityEngine;
using Xunit;

public class playertests : play
{
	public playertests()
	{
		level(1);
	}

	static playerspot player { get { return script<playerspot>("playerspot"); } }

	[Fact]
	public void a_and_d_walk_the_player_slower_with_shift_and_tap_the_struggle()
	{
		hold(KeyCode.D, 30);
		// Thirty frames of D reach 0.4 and fifteen frames of A come back 0.2, the same speed per
		// frame. With shift held, twenty frames gain only 0.1.
		Assert.Equal(0.4f, at("playerspot").x, 3);
		hold(KeyCode.A, 15);
		Assert.Equal(0.2f, at("playerspot").x, 3);
		engine.press(KeyCode.LeftShift);
		engine.frame();
		hold(KeyCode.D, 20);
		Assert.Equal(0.3f, at("playerspot").x, 3);

		// Once the struggle starts, a one-frame tap no longer moves the player; it only flashes
		// the button for that side.
		manager.SendMessage("strugglego", find("littlegirl"));
		hold(KeyCode.A, 1);
		Assert.Equal(0.3f, at("playerspot").x, 3);
		Assert.NotNull(clip("ui_struggle", "btnflash_left"));
		hold(KeyCode.D, 1);
		Assert.NotNull(clip("ui_struggle", "btnflash_right"));
	}

	[Fact]
	public void near_an_item_it_glows_with_a_prompt_and_a_black_preview_and_away_they_clear()
	{
		// Before the player comes near, the spot's first child is its flagparent.
		Assert.Equal("flagparent", find("spot_geti_screw").transform.GetChild(0).name);
		walkto(1);
		Assert.Same(find("spot_geti_screw"), player.nearitem);
		Assert.Equal(Color.white, script<Renderer>("spot_geti_screw").materials[0].GetColor("_Color"));
		Assert.NotNull(clip("ui_hand", "activecircle"));
		Assert.Equal("Flashs/handcircle.swf:geti_icon", clip("ui_hand", "activeicon").symbol);
		Transform preview = find("sensor").transform.Find("previewitem");
		// The preview is black with zero alpha, at half scale.
		Assert.Equal(new Color(0, 0, 0, 0), preview.GetComponent<Renderer>().materials[0].GetColor("_Color"));
		Assert.Equal(0.5f, preview.localScale.x);

		// Walking away clears the near item, restores the spot's own colour and removes every
		// child from the sensor and the spot.
		walkto(-3);
		Assert.Null(player.nearitem);
		Assert.Equal(new Color(0.5f, 0.4f, 0.3f, 1), script<Renderer>("spot_geti_screw").materials[0].GetColor("_Color"));
		Assert.Null(clip("ui_hand", "activecircle"));
		Assert.Equal(0, find("sensor").transform.childCount);
		Assert.Equal(0, find("spot_geti_screw").transform.childCount);
	}

	[Fact]
	public void space_tries_the_item_an_early_release_stops_and_a_second_keeps_it()
	{
		walkto(1);
		// Five frames of Space are enough to enter the try state. Releasing at that point returns
		// to freeact, and the screw stays on road__land.
		engine.press(KeyCode.Space);
		engine.frames(5);
		Assert.Equal("try", manager.playerstate);
		Assert.NotNull(clip("ui_hand", "tryingcircle"));
		Assert.NotNull(clip("ui_hand", "trybackclip"));
		Assert.Same(find("getitemcamera"), script<viewcameraact>("viewcamera").targetcamera);
		engine.release(KeyCode.Space);
		engine.frame();
		Assert.Equal("freeact", manager.playerstate);
		Assert.Null(clip("ui_hand", "tryingcircle"));
		Assert.Same(find("road__land").transform, find("spot_geti_screw").transform.parent);

		engine.press(KeyCode.Space);
		// Sixty-two held frames complete the try: the screw moves under sourceready at half scale
		// and is dropped from the player's spot list.
		engine.frames(62);
		Assert.Same(find("sourceready").transform, find("spot_geti_screw").transform.parent);
		Assert.Equal(0.5f, find("spot_geti_screw").transform.localScale.x);
		Assert.DoesNotContain(find("spot_geti_screw"), player.spotlist);
		engine.release(KeyCode.Space);
		engine.frame();
		Assert.Null(clip("ui_hand", "trybackclip"));
	}

	[Fact]
	public void a_held_try_opens_the_lock_and_hands_its_item_over()
	{
		walkto(3);
		// At x 3 the held try unlocks the number lock. The gatekey is placed on road__land at (3,
		// 0, 0) and joins the spot list, and _spotmark drops to y -2.
		hold(KeyCode.Space, 62);
		Assert.True(script<spot_numlcommon>("spot_numl_gatelock").isunlock);
		Assert.Same(find("road__land").transform, find("spot_geti_gatekey").transform.parent);
		Assert.Equal(new Vector3(3, 0, 0), at("spot_geti_gatekey"));
		Assert.Contains(find("spot_geti_gatekey"), player.spotlist);
		Assert.Equal(-2f, at("_spotmark").y);
	}

	[Fact]
	public void w_held_at_the_door_takes_the_player_through_and_released_early_stops()
	{
		walkto(7);
		Assert.Equal("Flashs/footcircle.swf:doorin_active_and", clip("ui_foot", "inoutcircle").symbol);
		// Ten frames of W are too short: the state is freeact again and the player is still on
		// road__land.
		hold(KeyCode.W, 10);
		Assert.Equal("freeact", manager.playerstate);
		Assert.Null(clip("ui_foot", "movingcircle"));
		Assert.Same(find("road__land"), player.localroad);

		engine.press(KeyCode.W);
		engine.frames(5);
		Assert.NotNull(clip("ui_foot", "movebackclip"));
		// Five frames plus sixty more complete the move. The player stands at (0, 0, 20) on
		// road_house1f, the name bar shows frame 7, the indoor camera takes over and the door
		// circle's symbol changes.
		engine.frames(60);
		Assert.Same(find("road_house1f"), manager.localroad);
		Assert.Equal(new Vector3(0, 0, 20), at("playerspot"));
		Assert.Equal(7, script<uicamera_footcircle>("ui_foot").roadnamebar.currentFrame);
		Assert.Same(find("indoorcam"), script<viewcameraact>("viewcamera").targetcamera);
		Assert.Equal("Flashs/footcircle.swf:doorou_active_and", clip("ui_foot", "inoutcircle").symbol);
	}

	[Fact]
	public void the_manager_takes_a_try_or_a_move_only_in_freeact()
	{
		// While paused, both requests are ignored, even after 70 frames, which is longer than the
		// 62 a try takes.
		manager.playerstate = "pause";
		manager.SendMessage("tryrequest", find("spot_geti_screw"));
		manager.SendMessage("moverequest", find("path_in_housedoor"));
		engine.frames(70);
		Assert.Equal("pause", manager.playerstate);
		Assert.Null(manager.myspot);
		Assert.Null(manager.mypath);
		Assert.Null(clip("ui_hand", "tryingcircle"));
	}

	[Fact]
	public void road_names_pick_the_name_bar_frame_and_only_road__land_is_outdoors()
	{
		// Both road names pick frame 5.
		find("ui_foot").SendMessage("showroadname", "road_rescue2f_leftroom");
		Assert.Equal(5, script<uicamera_footcircle>("ui_foot").roadnamebar.currentFrame);
		find("ui_foot").SendMessage("showroadname", "road_cellar");
		Assert.Equal(5, script<uicamera_footcircle>("ui_foot").roadnamebar.currentFrame);
		player.localroad = find("road_house1f");
		find("viewcamera").SendMessage("distancechange");
		Assert.Same(find("indoorcam"), script<viewcameraact>("viewcamera").targetcamera);
		player.localroad = find("road__land");
		find("viewcamera").SendMessage("distancechange");
		Assert.Same(find("outdoorcam"), script<viewcameraact>("viewcamera").targetcamera);
	}
}
