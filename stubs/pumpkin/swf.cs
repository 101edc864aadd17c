// Stand-in for uniSWF's overlay camera (pumpkin.swf), which can't be had here: it owns a stage and,
// each frame, moves every playing clip on it one frame on and sends it ENTER_FRAME. pumpkin.geom and
// pumpkin.text stand for the namespaces that the scripts import and use nothing from.
using pumpkin.display;
using pumpkin.events;
using UnityEngine;

namespace pumpkin.swf
{
	public class MovieClipOverlayCameraBehaviour : MonoBehaviour
	{
		public Stage stage = new Stage();

		public virtual void Update()
		{
			foreach (DisplayObject child in stage.children.ToArray())
			{
				MovieClip clip = child as MovieClip;
				if (clip == null || clip.parent != stage) continue;
				clip.nextframe();
				clip.dispatchEvent(new CEvent(CEvent.ENTER_FRAME));
			}
		}
	}
}

namespace pumpkin.geom { }

namespace pumpkin.text { }
