// The host's typed commands, one a line, as a player's input.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static partial class Host
{
	public const string Help = "click <object> | tap <x> <y> | key escape | screen <w> <h> | wait <seconds> | scene <name> | pause | resume | show | "
		+ "page <message> | navigate <url> | hit <object> <other> | send <object> <method> [arg] | call <Class.Method> [args] | device <class.member> <answer> | quit";

	public static bool Quit;

	/// <summary>Carries out one command; returns the seconds to wait before the next one.</summary>
	public static float Execute(string line)
	{
		string[] a = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (a.Length == 0) return 0f;
		GameObject target = a.Length > 1 ? Engine.Find(a[1]) : null;
		switch (a[0])
		{
			case "click":
				if (target == null) break;
				Button button = target.GetComponent<Button>();
				if (button == null) target.SendMessage("OnMouseDown");
				else if (button.interactable) button.onClick.Invoke();
				else Console.WriteLine(a[1] + " is locked");
				return 0f;
			case "tap": GUI.tap = new Vector2(Number(a[1]), Number(a[2])); return 0f;
			case "key": Input.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), a[1], true)); return 0f;
			case "screen": Screen.width = (int)Number(a[1]); Screen.height = (int)Number(a[2]); return 0f;
			case "wait": return Number(a[1]);
			case "scene": SceneManager.LoadScene(a[1]); return 0f;
			case "pause": Engine.Broadcast("OnApplicationPause", true); return 0f;
			case "resume": Engine.Broadcast("OnApplicationPause", false); return 0f;
			case "show": Show(); return 0f;
			case "page": WebView().ReceiveMessage(a[1]); return 0f;
			case "navigate": WebView().Navigate(a[1]); return 0f;
			case "hit": if (target != null && Engine.Find(a[2]) != null) Engine.Collide(target, Engine.Find(a[2])); else break; return 0f;
			case "send": if (target == null) break; target.SendMessage(a[2], a.Length > 3 ? a[3] : null); return 0f;
			case "call": Call(a); return 0f;
			case "device": AndroidJavaObject.Answers[a[1]] = a[2]; return 0f;
			case "quit": Engine.Broadcast("OnApplicationQuit"); Quit = true; return 0f;
			default: Console.WriteLine(Help); return 0f;
		}
		Console.WriteLine("no such object on the screen: " + line);
		return 0f;
	}

	static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	static UniWebView WebView()
	{
		return Engine.Roots().Select(o => o.GetComponent<UniWebView>()).LastOrDefault(v => v != null);
	}

	static void Call(string[] a)
	{
		string[] name = a[1].Split('.');
		MethodInfo m = typeof(GameCore).Assembly.GetType(name[0]).GetMethod(name[1], BindingFlags.Public | BindingFlags.Static);
		object[] args = m.GetParameters().Select((p, i) => Convert.ChangeType(a[i + 2], p.ParameterType, CultureInfo.InvariantCulture)).ToArray();
		Console.WriteLine(a[1] + " => " + m.Invoke(null, args));
	}

	/// <summary>Prints the active objects, with what their components show.</summary>
	public static void Show()
	{
		Console.WriteLine("screen " + Screen.width + "x" + Screen.height + ", " + GameCore.CurrentScreen);
		foreach (GameObject root in Engine.Roots()) Show(root, "");
		foreach (string drawn in GUI.drawn) Console.WriteLine("GUI button " + drawn);
	}

	static void Show(GameObject go, string indent)
	{
		if (!go.activeSelf) return;
		string[] shown = go.GetComponents<Component>()
			.Where(c => c.GetType().GetMethod("ToString").DeclaringType != typeof(object) && !(c is Behaviour b && !b.enabled))
			.Select(c => c.ToString()).Where(text => text != "").ToArray();
		Console.WriteLine(indent + go.name + (shown.Length > 0 ? ": " + string.Join(", ", shown) : ""));
		for (int i = 0; i < go.transform.childCount; i++) Show(go.transform.GetChild(i).gameObject, indent + "  ");
	}
}
