// Replacement for the slot-machine library's GUI pieces (SlotSimpleGUI, the slot's own spin button,
// and GUIMgr, the scene's button registry), which can't be had here.
using UnityEngine;
using UnityEngine.UI;

/// <summary>Draws the slot's own spin button while enabled.</summary>
public class SlotSimpleGUI : MonoBehaviour
{
	GUIStyle style = new GUIStyle();

	void OnGUI()
	{
		if (GUI.Button(new Rect(10f, 10f, 120f, 40f), "Spin", style))
		{
			GetComponent<Slot>().spin(true);
		}
	}
}

/// <summary>Finds the UI buttons among its children by name.</summary>
public class GUIMgr : MonoBehaviour
{
	public static GUIMgr instance;

	void Awake()
	{
		instance = this;
	}

	public Button getButton(string name)
	{
		Transform child = transform.FindChild(name);
		return child == null ? null : child.GetComponent<Button>();
	}
}
