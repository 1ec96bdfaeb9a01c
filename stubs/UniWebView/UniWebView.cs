// Stand-in for the UniWebView plug-in: a web view is a renderer, which can't be had here. It keeps
// the page it was given and raises the plug-in's events for it; the host delivers a page's
// message or a navigation to another URL, so the scripts' handlers run.
using System.Collections.Generic;
using UnityEngine;

public class UniWebView : MonoBehaviour
{
	public delegate void LoadBeginDelegate(UniWebView webView, string loadingUrl);
	public delegate void LoadCompleteDelegate(UniWebView webView, bool success, string errorMessage);
	public delegate void ReceivedMessageDelegate(UniWebView webView, UniWebViewMessage message);
	public delegate void ReceivedKeyCodeDelegate(UniWebView webView, int keyCode);
	public delegate bool WebViewShouldCloseDelegate(UniWebView webView);
	public delegate UniWebViewEdgeInsets InsetsForScreenOrientationDelegate(UniWebView webView, Orientation orientation);

	public event LoadBeginDelegate OnLoadBegin;
	public event LoadCompleteDelegate OnLoadComplete;
	public event ReceivedMessageDelegate OnReceivedMessage;
	public event ReceivedKeyCodeDelegate OnReceivedKeyCode;
	public event WebViewShouldCloseDelegate OnWebViewShouldClose;
	public event InsetsForScreenOrientationDelegate InsetsForScreenOreitation;

	public string url;
	bool shown;
	bool portrait;
	UniWebViewEdgeInsets insets;

	public void Load()
	{
		if (OnLoadBegin != null) OnLoadBegin(this, url);
		if (OnLoadComplete != null) OnLoadComplete(this, true, null);
	}

	public void Show()
	{
		shown = true;
		Layout();
	}

	public void Hide() { shown = false; }

	public void HideToolBar(bool animate) { }

	/// <summary>The page sends a "uniwebview://path?key=value" message.</summary>
	public void ReceiveMessage(string raw)
	{
		if (OnReceivedMessage != null) OnReceivedMessage(this, new UniWebViewMessage(raw));
	}

	/// <summary>The page navigates to another address.</summary>
	public void Navigate(string address)
	{
		url = address;
		Load();
	}

	void Layout()
	{
		portrait = Screen.width < Screen.height;
		if (InsetsForScreenOreitation != null) insets = InsetsForScreenOreitation(this, portrait ? Orientation.Portrait : Orientation.LandScape);
	}

	void Update()
	{
		if (shown && portrait != Screen.width < Screen.height) Layout();
	}

	public override string ToString() { return (shown ? "web page " : "hidden web page ") + url; }
}

public class UniWebViewEdgeInsets
{
	public int top, left, bottom, right;

	public UniWebViewEdgeInsets(int aTop, int aLeft, int aBottom, int aRight)
	{
		top = aTop;
		left = aLeft;
		bottom = aBottom;
		right = aRight;
	}
}

public class UniWebViewMessage
{
	public string rawMessage;
	public string path;
	public Dictionary<string, string> args = new Dictionary<string, string>();

	public UniWebViewMessage(string raw)
	{
		rawMessage = raw;
		string body = raw.Contains("://") ? raw.Substring(raw.IndexOf("://") + 3) : raw;
		string[] parts = body.Split(new[] { '?' }, 2);
		path = parts[0];
		if (parts.Length > 1)
			foreach (string pair in parts[1].Split('&'))
			{
				string[] kv = pair.Split(new[] { '=' }, 2);
				args[System.Uri.UnescapeDataString(kv[0])] = kv.Length > 1 ? System.Uri.UnescapeDataString(kv[1]) : "";
			}
	}
}

/// <summary>Stand-in for the plug-in's demo script: it logs what it was asked to show.</summary>
public class UniWebDemo : MonoBehaviour
{
	public void ShowAlertInWebview(float time, bool first)
	{
		Debug.Log("[UniWebDemo] alert: time " + time + ", first " + first);
	}
}
