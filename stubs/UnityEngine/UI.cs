// Stand-in for the Unity engine's UI, events, scene manager and billing (UnityEngine.UI,
// UnityEngine.Events, UnityEngine.SceneManagement, UnityEngine.Purchasing). Each UI piece keeps
// its state so a look at the screen can show it.
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public class UnityEvent
	{
		readonly List<UnityAction> listeners = new List<UnityAction>();

		public void AddListener(UnityAction call) { listeners.Add(call); }
		public void RemoveListener(UnityAction call) { listeners.Remove(call); }
		public void Invoke() { foreach (UnityAction call in listeners.ToArray()) call(); }
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text;
		public override string ToString() { return "\"" + text + "\""; }
	}

	public class Image : Behaviour
	{
		public Sprite sprite;
		public override string ToString() { return sprite == null ? "no image" : sprite.ToString(); }
	}

	public class Selectable : Behaviour
	{
		public bool interactable = true;
	}

	public class Button : Selectable
	{
		public class ButtonClickedEvent : Events.UnityEvent { }

		public ButtonClickedEvent onClick = new ButtonClickedEvent();
		public override string ToString() { return interactable ? "button" : "button (locked)"; }
	}

	public class ScrollRect : Behaviour
	{
		public Vector2 normalizedPosition;
		public override string ToString() { return "scrolled to " + normalizedPosition; }
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		/// <summary>As in Unity, the scene is loaded at the end of the frame.</summary>
		public static void LoadScene(string sceneName) { Engine.RequestScene(sceneName); }
	}
}

namespace UnityEngine.Purchasing
{
	/// <summary>Billing stand-in: no store is reached here, so no purchase ever completes.</summary>
	public class Product { }
}
