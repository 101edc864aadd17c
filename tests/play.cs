// What the tests share: a fresh engine for each test, the example's levels, and the host's moves.
using System;
using pumpkin.display;
using pumpkin.events;
using pumpkin.swf;
using UnityEngine;
using VoxelBusters.NativePlugins;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// xUnit builds a new instance of each test class for every test, so this constructor and Dispose
/// wrap each test; the assembly attribute runs tests one at a time because they all share the
/// static engine.
/// </summary>
public class play : IDisposable
{
	public play()
	{
		engine.reset();
		engine.echo = false;
		engine.loader = levels.load;
		// Purchases are cleared on every setup, so none carry from one test into the next.
		Billing.purchased.Clear();
	}

	public void Dispose()
	{
		engine.reset();
	}

	/// <summary>
	/// Steps two frames after loading, so a test starts with those frames already run.
	/// </summary>
	public static void level(int number)
	{
		Application.LoadLevel(number);
		engine.frames(2);
	}

	public static GameObject find(string name) { return engine.find(name); }

	public static T script<T>(string name) { return find(name).GetComponent<T>(); }

	public static gamemanager manager { get { return script<gamemanager>("gamemanager"); } }

	public static Vector3 at(string name) { return find(name).transform.position; }

	public static MovieClip clip(string owner, string name)
	{
		return (MovieClip)script<MovieClipOverlayCameraBehaviour>(owner).stage.getChildByName(name);
	}

	public static void click(string owner, string name)
	{
		clip(owner, name).dispatchEvent(new MouseEvent(MouseEvent.MOUSE_DOWN));
	}

	/// <summary>
	/// The extra frame after release lets the release take effect before the caller asserts
	/// anything.
	/// </summary>
	public static void hold(KeyCode key, int frames)
	{
		engine.press(key);
		engine.frames(frames);
		engine.release(key);
		engine.frame();
	}

	/// <summary>
	/// Walks right with D if the player is left of x, otherwise left with A. Stops on the first
	/// frame at or past x, so the player can end slightly beyond x. The 2000-frame cap ends the
	/// walk if x is never reached.
	/// </summary>
	public static void walkto(float x)
	{
		KeyCode key = at("playerspot").x < x ? KeyCode.D : KeyCode.A;
		engine.press(key);
		for (int i = 0; i < 2000 && (key == KeyCode.D ? at("playerspot").x < x : at("playerspot").x > x); i++) engine.frame();
		engine.release(key);
		engine.frame();
	}

	public static void gui(string text)
	{
		engine.click(text);
		engine.frame();
	}

	public static void trigger(string name, string message)
	{
		// The player's collider is passed as the message argument, as if the player had entered
		// the object.
		find(name).SendMessage(message, script<Collider>("playerspot"));
		engine.frame();
	}

	public static bool reported(string line) { return engine.reports.Contains(line); }
}
