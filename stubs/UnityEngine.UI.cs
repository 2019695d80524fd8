// Stand-in of Unity's UI, part of the Unity engine stand-in: only the members that the scripts and the example call.
using System;
using UnityEngine.Events;

namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		float fill;

		// Clamped to 0..1, as in Unity
		public float fillAmount
		{
			get => fill;
			set => fill = Math.Clamp (value, 0f, 1f);
		}
	}

	public class Text : Behaviour
	{
		public string text;
	}

	public class Button : Behaviour
	{
		public bool interactable = true;
		public UnityEvent onClick = new UnityEvent ();
	}
}
