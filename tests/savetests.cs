// Level 1's slots, debug panel and end.
using System.Linq;
using UnityEngine;
using Xunit;

public class savetests : play
{
	public savetests()
	{
		// Fifteen more frames run after the level loads before any test body starts.
		level(1);
		engine.frames(15);
	}

	[Fact]
	public void a_loaded_slot_brings_back_items_the_lock_the_ghosts_and_the_players_road_and_place()
	{
		// Slot 1 is saved before any progress. Slot 2 is saved after the screw is taken, the lock
		// is opened, the player has gone through the door and the ghost's zero is set to 5.
		gui("savegame1");
		walkto(1);
		hold(KeyCode.Space, 62);
		walkto(3);
		hold(KeyCode.Space, 62);
		walkto(7);
		hold(KeyCode.W, 62);
		script<surpriseghost>("surp_ghost_littlegirl").zero = 5;
		gui("savegame2");
		engine.frame();
		// The label is the date stored under 2_date followed by four exclamation marks.
		Assert.Contains(PlayerPrefs.GetString("2_date") + "!!!!", engine.labels);

		level(1);
		gui("loadgame2");
		engine.frames(2);
		Assert.Same(find("sourceready").transform, find("spot_geti_screw").transform.parent);
		Assert.True(script<spot_numlcommon>("spot_numl_gatelock").isunlock);
		Assert.Equal(-2f, at("_spotmark").y);
		Assert.Same(find("road__land").transform, find("spot_geti_gatekey").transform.parent);
		Assert.Equal(5, script<surpriseghost>("surp_ghost_littlegirl").zero);
		Assert.Equal(new Vector3(0, 0, 20), at("playerspot"));
		Assert.Same(find("road_house1f"), manager.localroad);

		// Loading slot 1 afterwards rolls all of that back: the lock is shut again and the gatekey
		// returns to y -10.
		gui("loadgame1");
		engine.frames(2);
		Assert.False(script<spot_numlcommon>("spot_numl_gatelock").isunlock);
		Assert.Equal(new Vector3(3, 0, 0), at("spot_numl_gatelock"));
		Assert.Equal(new Vector3(3, -10, 0), at("spot_geti_gatekey"));
	}

	[Fact]
	public void a_lock_that_only_gives_an_item_shuts_on_an_earlier_slot_and_opens_again()
	{
		Application.LoadLevel(1);
		engine.frame();
		// The lock mesh is detached one frame after loading, before the settle frames, which
		// leaves a lock that only hands out its item.
		find("mesh_gatelock001").transform.parent = null;
		engine.frames(15);
		gui("savegame1");
		walkto(3);
		hold(KeyCode.Space, 62);
		gui("loadgame1");
		engine.frames(2);
		Assert.False(script<spot_numlcommon>("spot_numl_gatelock").isunlock);
		Assert.Equal(0f, at("_spotmark").y);
		walkto(3);
		hold(KeyCode.Space, 62);
		Assert.Equal(new Vector3(3, 0, 0), at("spot_geti_gatekey"));
	}

	[Fact]
	public void the_debug_panel_cycles_difficulty_deletes_data_keeps_items_and_jumps()
	{
		// Each difficulty button advances the stored value: the first sets 1, and after all three
		// it is back to 0.
		gui("diffcult0");
		Assert.Equal(1, PlayerPrefs.GetInt("difficult"));
		gui("diffcult1");
		gui("diffcult2");
		Assert.Equal(0, PlayerPrefs.GetInt("difficult"));
		gui("deletedata");
		Assert.Empty(engine.prefs);

		// The item buttons apply progress at once: screw is taken into sourceready, and gatelock
		// puts the player at (3, 0, 0).
		gui("screw");
		Assert.Same(find("sourceready").transform, find("spot_geti_screw").transform.parent);
		gui("gatelock");
		Assert.Equal(new Vector3(3, 0, 0), at("playerspot"));
	}

	[Fact]
	public void item_buttons_of_keys_are_white_with_red_text()
	{
		// Single fails the test unless exactly one button has that text.
		var key = engine.buttons.Single(button => button.text == "gatekey");
		Assert.Equal((Color.white, Color.red), (key.color, key.contentColor));
		var screw = engine.buttons.Single(button => button.text == "screw");
		Assert.Equal((Color.red, Color.white), (screw.color, screw.contentColor));
	}

	[Fact]
	public void passing_the_end_with_the_screw_up_north_clears_the_difficulty_and_loads_level_2()
	{
		PlayerPrefs.SetInt("difficult", 1);
		// With the screw anywhere but under north, the end trigger does not load level 2.
		trigger("endgo", "OnTriggerEnter");
		Assert.False(reported("level 2"));
		find("spot_geti_screw").transform.parent = find("north").transform;
		trigger("endgo", "OnTriggerEnter");
		Assert.True(reported("level 2"));
		Assert.Equal(2, PlayerPrefs.GetInt("clearnumber"));
	}
}
