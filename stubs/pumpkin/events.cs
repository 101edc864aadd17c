// Stand-in for uniSWF's events (pumpkin.events), which can't be had here.
using System.Collections.Generic;

namespace pumpkin.events
{
	public class CEvent
	{
		public const string ENTER_FRAME = "enterFrame";
		public string type;

		public CEvent(string type) { this.type = type; }
	}

	public class MouseEvent : CEvent
	{
		public const string MOUSE_DOWN = "mouseDown";
		public const string MOUSE_UP = "mouseUp";

		public MouseEvent(string type) : base(type) { }
	}

	public class EventDispatcher
	{
		public delegate void EventCallback(CEvent e);

		Dictionary<string, List<EventCallback>> listeners = new Dictionary<string, List<EventCallback>>();

		public void addEventListener(string type, EventCallback callback)
		{
			if (!listeners.ContainsKey(type)) listeners[type] = new List<EventCallback>();
			listeners[type].Add(callback);
		}

		public void removeEventListener(string type, EventCallback callback)
		{
			if (listeners.ContainsKey(type)) listeners[type].Remove(callback);
		}

		public void dispatchEvent(CEvent e)
		{
			if (listeners.ContainsKey(e.type))
				foreach (EventCallback callback in listeners[e.type].ToArray()) callback(e);
		}
	}
}
