// A plain stand-in for Unity's UI (UnityEngine.UI): the widgets hold what they show; a button's
// and a toggle's handler is wired by the scene and called by the host.
using System;

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text;
	}

	public class Image : Behaviour
	{
		public Sprite sprite;
	}

	public class Slider : Behaviour
	{
		public float value;
	}

	public class Button : Behaviour
	{
		public bool interactable = true;
		public Action onClick;
	}

	public class Toggle : Behaviour
	{
		public bool isOn;
		public Action onValueChanged;
	}
}
