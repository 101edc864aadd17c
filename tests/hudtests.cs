// Level 1's screen: the HUD on ui_foot, the in-game purchase and the view camera's audio and idle camera.
using UnityEngine;
using VoxelBusters.NativePlugins;
using Xunit;

public class hudtests : play
{
	/// <summary>
	/// xUnit builds a new instance for each test, so each one starts from a freshly loaded level 1.
	/// </summary>
	public hudtests()
	{
		level(1);
	}

	static viewcameraact viewcamera { get { return script<viewcameraact>("viewcamera"); } }

	[Fact]
	public void lower_hp_flashes_and_shrinks_the_circle_the_pause_button_pauses_and_the_pillar_shows_its_button()
	{
		// One frame of Keypad4 takes hp to 50, shows the impact circle and scales the hp circle to
		// 0.6.
		hold(KeyCode.Keypad4, 1);
		Assert.NotNull(clip("ui_foot", "hpimpactcircle"));
		Assert.Equal(0.6f, clip("ui_foot", "hpcircle").scaleX, 3);
		Assert.Equal(50f, manager.myhp);

		// The state is set directly so that the pause button acts from free play.
		manager.playerstate = "freeact";
		click("ui_foot", "pausebuttonframe");
		Assert.Equal("pause", manager.playerstate);
		Assert.False(script<Camera>("viewcamera").enabled);
		click("ui_foot", "pausebuttonframe");
		Assert.Equal("freeact", manager.playerstate);
		Assert.True(script<Camera>("viewcamera").enabled);

		find("ui_foot").SendMessage("savepillarenter");
		Assert.NotNull(clip("ui_foot", "pointbtn"));
		find("ui_foot").SendMessage("savepillarexit");
		Assert.Null(clip("ui_foot", "pointbtn"));
	}

	[Fact]
	public void the_unlimit_button_buys_only_what_the_store_says_is_bought()
	{
		// Entering the block's trigger shows the unlimit button.
		trigger("bloc_demo", "OnTriggerEnter");
		click("ui_foot", "unlimitbtn");
		// With the product not bought the purchase fails, so the block stays and no purchase pref
		// is written.
		engine.frame();
		Assert.NotNull(find("bloc_demo"));
		Assert.False(engine.prefs.ContainsKey("purchase"));
		trigger("bloc_demo", "OnTriggerExit");
		Assert.Null(clip("ui_foot", "unlimitbtn"));

		// Marking the product bought makes the store report the purchase as PURCHASED.
		Billing.purchased.Add("unlimit");
		trigger("bloc_demo", "OnTriggerEnter");
		click("ui_foot", "unlimitbtn");
		engine.frame();
		Assert.Null(find("bloc_demo"));
		Assert.Null(clip("ui_foot", "unlimitbtn"));
		Assert.Equal("true", PlayerPrefs.GetString("purchase"));

		// Reloading keeps the saved purchase, so the block is not there.
		level(1);
		Assert.Null(find("bloc_demo"));
	}

	[Fact]
	public void a_try_fades_the_audio_in_and_its_stop_fades_it_back_and_roads_pick_the_idle_camera()
	{
		walkto(1);
		// Holding Space for 62 frames fades the try sound fully in; releasing it for 62 more
		// brings the rain loop back to 1 and the try sound down to 0.
		engine.press(KeyCode.Space);
		engine.frames(62);
		Assert.Equal("try_getitem", viewcamera.oldaudio.clip.name);
		Assert.Equal(1f, viewcamera.oldaudio.volume);
		AudioSource tryaudio = viewcamera.oldaudio;
		engine.release(KeyCode.Space);
		engine.frames(62);
		Assert.Equal("loop_rain", viewcamera.oldaudio.clip.name);
		Assert.Equal(1f, viewcamera.oldaudio.volume);
		Assert.Equal(0f, tryaudio.volume);

		// indoorbool picks the idle camera: indoorcam for true, outdoorcam for false.
		find("viewcamera").SendMessage("indoorbool", true);
		Assert.Same(find("indoorcam"), viewcamera.targetcamera);
		find("viewcamera").SendMessage("indoorbool", false);
		Assert.Same(find("outdoorcam"), viewcamera.targetcamera);
	}
}
