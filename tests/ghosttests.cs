// Level 1's dangers: the ghosts' scare, the struggle and its numbers, and the wraith hand.
using UnityEngine;
using Xunit;

public class ghosttests : play
{
	/// <summary>
	/// Each ghost is found by its object name, surp_ghost_ followed by the short name passed in.
	/// </summary>
	static surpriseghost ghost(string name) { return script<surpriseghost>("surp_ghost_" + name); }

	static struggle_repeat struggle { get { return script<struggle_repeat>("ui_struggle"); } }

	[Fact]
	public void near_the_view_spot_a_ghost_scares_and_a_success_brings_the_one_that_struggles()
	{
		// The difficulty is stored before the level loads, so it is already in place when level 1
		// starts.
		PlayerPrefs.SetInt("difficult", 1);
		level(1);
		walkto(5);
		Assert.Equal("surp", manager.playerstate);
		Assert.True(find("surp_ghost_pianist").transform.Find("cam").gameObject.activeSelf);
		Assert.True(reported("sound surp_pianist 1"));
		Assert.Equal("default", script<Animation>("surp_ghost_pianist").playing);
		// The scare animation is ended by message, and the state is checked only after a frame has
		// run.
		find("surp_ghost_pianist").SendMessage("animationend");
		engine.frame();
		Assert.Equal("freeact", manager.playerstate);
		Assert.False(find("surp_ghost_pianist").transform.Find("cam").gameObject.activeSelf);

		// Holding Space for 62 frames carries the player on until the second ghost scares.
		hold(KeyCode.Space, 62);
		Assert.Equal("surp", manager.playerstate);
		Assert.True(reported("sound surp_littlegirl 1"));
		find("surp_ghost_littlegirl").SendMessage("animationend");
		engine.frame();
		Assert.Equal("repeat", manager.playerstate);
		Assert.NotNull(clip("ui_struggle", "closingtop"));
		Assert.Equal("struggle_a", script<Animation>("strugglefigure").playing);
	}

	[Fact]
	public void ghost_counters_fall_by_twice_the_difficulty_and_reset_after_an_appearance()
	{
		PlayerPrefs.SetInt("difficult", 2);
		level(1);
		find("surp_ghost_littlegirl").SendMessage("success");
		// At difficulty 2 each success lowers the counter by 4, so the second success takes it
		// from 7 to 3.
		Assert.Equal(7, ghost("littlegirl").zero);
		Assert.Equal("surp", manager.playerstate);
		find("surp_ghost_littlegirl").SendMessage("success");
		Assert.Equal(3, ghost("littlegirl").zero);
		// near leaves the girl's counter at 3 here, while for the pianist it resets the counter
		// from 1 to 200.
		find("surp_ghost_littlegirl").SendMessage("near");
		Assert.Equal(3, ghost("littlegirl").zero);
		find("surp_ghost_pianist").SendMessage("success");
		Assert.Equal(1, ghost("pianist").zero);
		find("surp_ghost_pianist").SendMessage("near");
		Assert.Equal(200, ghost("pianist").zero);
		find("surp_ghost_pianist").SendMessage("stateload", 9f);
		Assert.Equal(0, ghost("pianist").zero);
	}

	[Fact]
	public void taps_win_the_struggle_and_no_taps_lose_it()
	{
		level(1);
		// strugglego starts the struggle at once against the littlegirl object, without the walk
		// and the scares.
		manager.SendMessage("strugglego", find("littlegirl"));
		// Twenty frames with A held give enough taps to win.
		hold(KeyCode.A, 20);
		Assert.Equal("struggleoff", manager.playerstate);
		Assert.Empty(script<pumpkin.swf.MovieClipOverlayCameraBehaviour>("ui_struggle").stage.children);
		Assert.Equal(1.5f, clip("ui_foot", "hpcircle").scaleX);
		Assert.Equal("escapesuccess", script<Animation>("strugglefigure").playing);
		Assert.True(reported("sound success_sesc 1"));
		Assert.True(script<blacking>("strugglefigure").enabled);
		// 110 frames let the blacking on strugglefigure finish and hand control back.
		engine.frames(110);
		Assert.False(script<blacking>("strugglefigure").enabled);
		Assert.Equal("freeact", manager.playerstate);

		manager.SendMessage("strugglego", find("littlegirl"));
		// With no key held, 900 frames let the struggle close and end the game.
		engine.frames(900);
		Assert.Equal("gameover", manager.playerstate);
		Assert.Empty(script<pumpkin.swf.MovieClipOverlayCameraBehaviour>("ui_struggle").stage.children);
		Assert.True(reported("sound gaindeath 1"));
		Assert.Same(find("getitemcamera"), script<viewcameraact>("viewcamera").targetcamera);
	}

	[Fact]
	public void the_struggle_closes_by_its_speed_and_taps_push_by_power()
	{
		level(1);
		manager.SendMessage("strugglego", find("littlegirl"));
		// One frame from the start moves closingtop from -90 to -89.24 (+0.76) and takes power
		// from 20 to 19.94 (-0.06).
		Assert.Equal(-90f, struggle.closingtop.y);
		Assert.Equal(20f, struggle.power);
		engine.frame();
		Assert.Equal(-89.24f, struggle.closingtop.y, 3);
		Assert.Equal(19.94f, struggle.power, 3);

		// At power 10 a tap adds 1.02 and moves closingtop back by the new power over 4: 11.02 / 4
		// = 2.755.
		struggle.power = 10;
		float y = struggle.closingtop.y;
		find("ui_struggle").SendMessage("btnpress");
		Assert.Equal(11.02f, struggle.power, 3);
		Assert.Equal(y - 11.02f / 4, struggle.closingtop.y, 3);

		// From 19 a tap leaves power at exactly 21, not 20.02, and closingtop moves back by more
		// than power / 4 alone.
		struggle.power = 19;
		y = struggle.closingtop.y;
		find("ui_struggle").SendMessage("btnpress");
		Assert.Equal(21f, struggle.power);
		Assert.Equal(y - (22 + 0.06f + 2 * 0.05f) / 2.8f - 21f / 4, struggle.closingtop.y, 3);
		Assert.Equal("repeat", manager.playerstate);

		// With closingtop set to -175, a single tap wins.
		struggle.closingtop.y = -175;
		find("ui_struggle").SendMessage("btnpress");
		Assert.Equal("struggleoff", manager.playerstate);

		manager.SendMessage("strugglego", find("littlegirl"));
		// At 399.5, a single frame of closing loses.
		struggle.closingtop.y = 399.5f;
		engine.frame();
		Assert.Equal("gameover", manager.playerstate);
	}

	[Fact]
	public void the_wraith_screams_softer_at_higher_difficulty_and_terminate_removes_it()
	{
		PlayerPrefs.SetInt("difficult", 2);
		level(1);
		// At difficulty 2 the wraith's scream is reported with volume 0.6.
		Assert.Contains(engine.reports, line => line.StartsWith("sound wraith_jack") && line.EndsWith(" 0.6"));
		Assert.Equal(WrapMode.Loop, script<Animation>("wraithhand").wrapMode);
		// The object is gone only after a frame, since Destroy only queues it.
		find("wraithhand").SendMessage("terminate");
		engine.frame();
		Assert.Null(find("wraithhand"));
	}
}
