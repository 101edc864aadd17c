using System;
using UnityEngine;
namespace CompilerGenerated
{
	[Serializable]
	internal sealed class EventCallbackAdapter
	{
		protected NoArgCallback Target;

		public EventCallbackAdapter(NoArgCallback from)
		{
			this.Target = from;
		}

		/// <summary>
		/// Discards the event argument and calls the stored no-argument callback, so it can stand
		/// in as a dispatcher event handler.
		/// </summary>
		public void Invoke(pumpkin.events.CEvent e)
		{
			Target.Invoke();
		}

		public static pumpkin.events.EventDispatcher.EventCallback Adapt(NoArgCallback from)
		{
			// Wraps the callback in a fresh adapter, whose Invoke method becomes the returned
			// dispatcher delegate.
			return new pumpkin.events.EventDispatcher.EventCallback(new EventCallbackAdapter(from).Invoke);
		}
	}
}
