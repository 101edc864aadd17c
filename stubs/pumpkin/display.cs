// Stand-in for uniSWF's display list (pumpkin.display), which can't be had here. Without the SWF art
// every clip is a blank placeholder of the same fixed number of frames; nothing is drawn.
using System;
using System.Collections.Generic;
using pumpkin.events;
using UnityEngine;

namespace pumpkin.display
{
	public class DisplayObject : EventDispatcher
	{
		public string name;
		public float x, y;
		public float scaleX = 1, scaleY = 1;
		public float alpha = 1;
		public DisplayObjectContainer parent;
	}

	public class DisplayObjectContainer : DisplayObject
	{
		public List<DisplayObject> children = new List<DisplayObject>();

		public DisplayObject addChild(DisplayObject child)
		{
			if (child.parent != null) child.parent.children.Remove(child);
			child.parent = this;
			children.Add(child);
			return child;
		}

		public DisplayObject removeChild(DisplayObject child)
		{
			if (child == null || !children.Remove(child)) throw new ArgumentException("The supplied DisplayObject must be a child of the caller.");
			child.parent = null;
			return child;
		}

		public DisplayObject getChildByName(string name)
		{
			return children.Find(child => child.name == name);
		}
	}

	public class Stage : DisplayObjectContainer { }

	public class MovieClip : DisplayObjectContainer
	{
		public const int placeholderframes = 10;
		public string symbol;
		public bool looping = true;
		public bool buttonMode;
		internal bool playing = true;
		public Vector4 colorTransform = new Vector4(1, 1, 1, 1);
		public int currentFrame = 1;
		public int totalFrames = placeholderframes;
		public string currentLabel;

		public MovieClip(string symbol)
		{
			this.symbol = symbol;
		}

		public void stop() { playing = false; }

		public void gotoAndPlay(int frame) { currentFrame = frame; playing = true; }

		public void gotoAndStop(int frame) { currentFrame = frame; playing = false; }

		/// <summary>
		/// Only the label is stored and currentFrame does not move, where uniSWF jumps to the
		/// labelled frame.
		/// </summary>
		public void gotoAndStop(string label) { currentLabel = label; playing = false; }

		public void addGameObjectEventListener(string type, GameObject target, string method)
		{
			addEventListener(type, e => target.SendMessage(method));
		}

		internal void nextframe()
		{
			if (!playing) return;
			if (currentFrame < totalFrames) currentFrame++;
			else if (looping) currentFrame = 1;
			else playing = false;
		}
	}
}
