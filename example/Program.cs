// The start: does Unity's part for the scripts. It loads level 0, runs a frame, then takes one
// command a line (see README.md) and prints what the engine reports as it comes.
using System;
using System.Globalization;
using System.Reflection;
using pumpkin.display;
using pumpkin.events;
using pumpkin.swf;
using UnityEngine;

public static class program
{
	public static void Main()
	{
		// The loader is set before the first load, so later Application.LoadLevel calls, from a
		// script or the level command, rebuild the scene through levels.load. The first frame then
		// runs every Start before the first Update.
		engine.loader = levels.load;
		levels.load(0);
		engine.frame();
		for (string line = Console.ReadLine(); line != null; line = Console.ReadLine())
		{
			// A count of three keeps everything after the second word as one piece: "send car play
			// 2" gives "send", "car" and "play 2".
			string[] words = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0) continue;
			try { command(words[0], words.Length > 1 ? words[1] : null, words.Length > 2 ? words[2] : null); }
			catch (NullReferenceException) { Console.WriteLine("? no such object or clip"); }
			catch (Exception e) { Console.WriteLine("? " + e.Message); }
		}
	}

	static void command(string verb, string first, string rest)
	{
		switch (verb)
		{
			case "frames": engine.frames(int.Parse(first)); break;
			// Key names parse without regard to case, so "space" gives Space. The press reaches
			// Input only in the next frame, so a frames command must follow it.
			case "key": engine.press(Enum.Parse<KeyCode>(first, true)); break;
			case "keyup": engine.release(Enum.Parse<KeyCode>(first, true)); break;
			case "gui":
				// The button text is joined back from both words, so "gui New game" clicks "New
				// game". As with keys, the click counts only in the next frame.
				if (first != null) { engine.click((first + " " + rest).Trim()); break; }
				foreach (var button in engine.buttons) Console.WriteLine("button " + button.text);
				foreach (string label in engine.labels) Console.WriteLine("label " + label);
				break;
			case "click": clip(first, rest).dispatchEvent(new MouseEvent(MouseEvent.MOUSE_DOWN)); break;
			case "release": clip(first, rest).dispatchEvent(new MouseEvent(MouseEvent.MOUSE_UP)); break;
			case "trigger":
				// The player spot's Collider goes as the argument. A third word of exit sends
				// OnTriggerExit, and any other word sends OnTriggerEnter.
				object player = engine.find("playerspot").GetComponent<Collider>();
				engine.find(first).SendMessage(rest == "exit" ? "OnTriggerExit" : "OnTriggerEnter", player);
				break;
			case "send":
				string[] message = rest.Split(' ', 2);
				engine.find(first).SendMessage(message[0], message.Length > 1 ? value(message[1]) : null);
				break;
			case "parent": engine.find(first).transform.parent = engine.find(rest).transform; break;
			// The load waits for the end of a frame, so one frame is run here to apply it.
			case "level": Application.LoadLevel(int.Parse(first)); engine.frame(); break;
			case "show": show(engine.find(first)); break;
			case "stage":
				foreach (DisplayObject shown in stage(first).children)
					Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0} frame {1} at ({2}, {3}) scale ({4}, {5})", shown.name, (shown as MovieClip)?.currentFrame, shown.x, shown.y, shown.scaleX, shown.scaleY));
				break;
			case "prefs": foreach (var pref in engine.prefs) Console.WriteLine(pref.Key + " = " + pref.Value); break;
			default: Console.WriteLine("? commands: frames, key, keyup, gui, click, release, trigger, send, parent, level, show, stage, prefs"); break;
		}
	}

	static object value(string text)
	{
		float number;
		// A number wins over a name and is read in invariant culture: "1.5" gives 1.5f even if an
		// object is called 1.5. If the text is neither a number nor an object's name, it goes as
		// it is.
		if (float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out number)) return number;
		GameObject named = engine.find(text);
		return named != null ? (object)named : text;
	}

	static Stage stage(string name)
	{
		return engine.find(name).GetComponent<MovieClipOverlayCameraBehaviour>().stage;
	}

	static DisplayObject clip(string name, string clipname)
	{
		return stage(name).getChildByName(clipname);
	}

	static string text(object value)
	{
		// Strings are enumerable but print whole, and null prints as an empty string. Arrays and
		// lists print as [a, b].
		if (value is string || !(value is System.Collections.IEnumerable)) return value + "";
		return "[" + string.Join(", ", System.Linq.Enumerable.Cast<object>((System.Collections.IEnumerable)value)) + "]";
	}

	static void show(GameObject shown)
	{
		Console.WriteLine(shown.name + " at " + shown.transform.position + (shown.activeSelf ? " active" : " inactive") + ", tag " + shown.tag);
		for (int i = 0; i < shown.transform.childCount; i++) Console.WriteLine("  child " + shown.transform.GetChild(i).name);
		foreach (Component part in engine.components(shown))
		{
			// Only scripts show their public instance fields. Transform, Renderer and other parts
			// are skipped.
			if (!(part is MonoBehaviour)) continue;
			Console.WriteLine("  " + part.GetType().Name);
			foreach (FieldInfo field in part.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
				Console.WriteLine("    " + field.Name + " = " + text(field.GetValue(part)));
		}
	}
}
