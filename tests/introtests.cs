// Level 0: the intro's steps, its delays and shake, the endless road and the menu's purchase.
using UnityEngine;
using VoxelBusters.NativePlugins;
using Xunit;

public class introtests : play
{
	static introviewcamera intro { get { return script<introviewcamera>("introcamera"); } }

	[Fact]
	public void the_intro_steps_through_its_viewpoints_to_the_tutorial_then_loads_the_game()
	{
		level(0);
		// The first nextcinema moves the intro to its first viewpoint, ca1m.
		find("introcamera").SendMessage("nextcinema");
		Assert.Same(find("ca1m"), intro.targetcamera);
		Assert.Equal(at("ca1m"), at("introcamera"));
		Assert.Equal("intro1", script<Animation>("car").playing);
		Assert.True(reported("sound record01 1"));
		// 5000 frames reach step 15, and 600 more leave it there, so the last step waits for
		// another nextcinema.
		engine.frames(5000);
		Assert.Equal(15, intro.cinemastep);
		Assert.True(reported("sound record14 1"));
		engine.frames(600);
		Assert.Equal(15, intro.cinemastep);
		find("introcamera").SendMessage("nextcinema");
		// Two frames are enough for level 1 to load.
		engine.frames(2);
		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal("freeact", manager.playerstate);
	}

	[Fact]
	public void a_delay_counts_ten_a_second_and_a_shake_decays_each_frame()
	{
		level(0);
		find("introcamera").SendMessage("nextcinema");
		// Step 1's delay ends between frames 380 and 390.
		engine.frames(380);
		Assert.Equal(1, intro.cinemastep);
		engine.frames(10);
		Assert.Equal(2, intro.cinemastep);

		// A shake of 2 starts at 0.09 and loses 0.003 a frame: 0.087 after one frame, and 0.087 -
		// 30 × 0.003 = -0.003 after thirty more.
		find("introcamera").SendMessage("shake", 2f);
		Assert.Equal(0.09f, intro.shake_intensity, 4);
		Assert.Equal(0.003f, intro.shake_decay, 4);
		engine.frame();
		Assert.Equal(0.087f, intro.shake_intensity, 4);
		engine.frames(30);
		Assert.True(intro.shake_intensity <= 0);
	}

	[Fact]
	public void a_road_piece_moves_toward_minus_z_and_wraps_past_minus_86()
	{
		level(0);
		GameObject piece = find("roadpiece1");
		float z = piece.transform.position.z;
		engine.frame();
		// Each frame moves a piece 0.12 toward -z; from -85.95 that gives -86.07, past -86, so it
		// wraps to 55.3.
		Assert.Equal(z - 0.12f, piece.transform.position.z, 4);
		piece.transform.position = new Vector3(0, 0, -85.95f);
		engine.frame();
		Assert.Equal(55.3f, piece.transform.position.z, 4);
	}

	[Fact]
	public void the_menu_buys_only_what_the_store_says_is_bought()
	{
		level(0);
		// While the product is unbought, the press saves nothing and sends no showccvbtn.
		find("billsys").SendMessage("buybtnpress");
		Assert.False(engine.prefs.ContainsKey("purchase"));
		Assert.False(reported("error SendMessage showccvbtn has no receiver!"));
		Billing.purchased.Add("unlimit");
		find("billsys").SendMessage("buybtnpress");
		Assert.Equal("true", PlayerPrefs.GetString("purchase"));
		// Level 0 has no receiver for showccvbtn, so the logged error is how the test sees that
		// the message was sent.
		Assert.True(reported("error SendMessage showccvbtn has no receiver!"));
	}
}
