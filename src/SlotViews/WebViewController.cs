/*
 * Wraps a UniWebView page and a WebUI bar. The constructor and ShowPageWithUi build the view on
 * demand, wire its events, then load and show a URL. Each load start records the URL, notifies
 * listeners and may close the view if the URL matches an entry from IdsSetting. Close tears it all
 * down, returns the game to the lobby and clears the view, so the next ShowPageWithUi builds a new
 * one.
 */
using System;
using UnityEngine;
namespace SlotViews
{
	public class WebViewController
	{
		private string currentUrl = string.Empty;
		private string name = string.Empty;
		private GameObject webViewObject;
		private UniWebView webView;
		private WebUI webUI;
		private bool hideUi;
		private UniWebViewEdgeInsets portraitInsets;
		private UniWebViewEdgeInsets landscapeInsets;
		public Action<string> onPageLoaded;
		public Action<string> onClosed;
		public WebViewController(string name)
		{
			this.name = name;
			// Portrait reserves a top strip of 5% of the screen height, and landscape a left strip
			// of 5% of the width, for the WebUI bar. For example, a 1920-pixel height gives 96.
			this.portraitInsets = new UniWebViewEdgeInsets((int)(Screen.height * 0.05f), 0, 0, 0);
			this.landscapeInsets = new UniWebViewEdgeInsets(0, (int)(Screen.width * 0.05f), 0, 0);
			this.CreateWebView();
		}
		public string GetCurrentUrl()
		{
			return this.currentUrl;
		}
		private void OnReceivedMessage(UniWebView view, UniWebViewMessage message)
		{
			if (string.Equals(message.path, "move") && string.Equals(message.args["direction"], "close"))
			{
				this.Close();
			}
		}
		/// <summary>
		/// Called by the view when the orientation changes. It moves the WebUI bar into the
		/// reserved strip and returns the matching insets, so the bar and the page don't overlap.
		/// </summary>
		private UniWebViewEdgeInsets InsetsForScreenOrientation(UniWebView view, Orientation orientation)
		{
			if (orientation == Orientation.Portrait)
			{
				this.webUI.UpdateRect(new Rect(0f, 0f, Screen.width, (int)(Screen.height * 0.05f)), TextAnchor.MiddleLeft);
				return this.portraitInsets;
			}
			this.webUI.UpdateRect(new Rect(0f, 0f, (int)(Screen.width * 0.05f), Screen.height), TextAnchor.MiddleCenter);
			return this.landscapeInsets;
		}
		/// <summary>
		/// Null insets keep the current values. hideUi is stored because Close later decides from
		/// it whether to hide the WebUI or destroy it.
		/// </summary>
		public void ShowPageWithUi(string url, UniWebViewEdgeInsets landscapeInsets = null, UniWebViewEdgeInsets portraitInsets = null, bool hideUi = false)
		{
			this.hideUi = hideUi;
			if (portraitInsets != null)
			{
				this.portraitInsets = portraitInsets;
			}
			if (landscapeInsets != null)
			{
				this.landscapeInsets = landscapeInsets;
			}
			this.CreateWebView();
			this.LoadAndShow(url);
		}
		public void Close()
		{
			// The callback is cleared after it runs, so it fires only once per assignment.
			if (this.onClosed != null)
			{
				this.onClosed(this.name);
				this.onClosed = null;
			}
			GameCore.CurrentScreen = GameScreen.Lobby;
			if (!this.hideUi)
			{
				this.webUI.Hide();
			}
			else
			{
				global::UnityEngine.Object.Destroy(this.webUI.gameObject);
			}
			this.webView.Hide();
			this.onPageLoaded = null;
			global::UnityEngine.Object.Destroy(this.webViewObject);
			this.webView.OnLoadComplete -= this.OnLoadComplete;
			this.webView.OnWebViewShouldClose -= this.OnWebViewShouldClose;
			this.webView.OnReceivedMessage -= this.OnReceivedMessage;
			this.webView.OnLoadBegin -= this.OnLoadBegin;
			this.webView.InsetsForScreenOreitation -= this.InsetsForScreenOrientation;
			// With the field null, CreateWebView will build a fresh view next time.
			this.webView = null;
		}
		private bool OnWebViewShouldClose(UniWebView view)
		{
			if (view == this.webView)
			{
				this.Close();
				this.webView = null;
				return true;
			}
			return false;
		}
		private void OnLoadBegin(UniWebView view, string url)
		{
			this.currentUrl = url;
			if (this.onPageLoaded != null)
			{
				this.onPageLoaded(url);
			}
			EventDispatcher.Dispatch(EventDispatcher.ChangeUrl, url);
			if (!IdsSetting.Instance.IsValidationURL)
			{
				return;
			}
			// Entries flagged contains match on a substring, and all others need exact equality.
			// The loop stops at the first match because Close has already torn down the view.
			foreach (UrlItem current in IdsSetting.Instance.DisablesURLs)
			{
				if ((current.contains && url.Contains(current.URL)) || (!current.contains && url == current.URL))
				{
					this.Close();
					break;
				}
			}
		}
		private void CreateWebView()
		{
			// Reuses the view the constructor made until Close clears it, so repeated calls don't
			// stack instances.
			if (this.webView == null)
			{
				this.webViewObject = global::UnityEngine.Object.Instantiate<GameObject>(ResourcesManager.GetWebViewPrefab());
				this.webView = this.webViewObject.GetComponent<UniWebView>();
				this.webView.OnLoadComplete += this.OnLoadComplete;
				this.webUI = WebUI.CreateUI();
				this.webUI.Init(new Action(this.Close));
				this.webView.OnWebViewShouldClose += this.OnWebViewShouldClose;
				this.webView.OnReceivedMessage += this.OnReceivedMessage;
				this.webView.OnReceivedKeyCode += this.OnReceivedKeyCode;
				this.webView.OnLoadBegin += this.OnLoadBegin;
				this.webView.InsetsForScreenOreitation += this.InsetsForScreenOrientation;
			}
		}
		private void OnReceivedKeyCode(UniWebView view, int keyCode)
		{
		}
		private void OnLoadComplete(UniWebView view, bool success, string errorMessage)
		{
			if (success)
			{
				view.Show();
				return;
			}
			// A failed load is only logged. LoadAndShow has already shown the view.
			global::UnityEngine.Debug.Log("Something wrong in webview loading: " + errorMessage);
		}
		private void LoadAndShow(string url)
		{
			this.webView.url = url;
			this.webView.Load();
			this.webView.HideToolBar(true);
			this.webView.Show();
			if (!this.hideUi)
			{
				this.webUI.Show();
			}
		}
	}
}
