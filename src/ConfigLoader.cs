/*
 * Bridges Unity code to an Android Java plugin: the first call to HasInfo, CreateShortcutIcon or
 * GetMacAddress fetches the current activity and builds the plugin object, which later calls reuse
 * through the shared static fields. Load does not use the plugin and sends an HTTP config request
 * instead.
 */
using UnityEngine;

public class ConfigLoader
{
	public static bool HasInfo()
	{
		if (!ConfigLoader.initialized)
		{
			ConfigLoader.InitializeUnityPlayerActivity();
		}
		int num = ConfigLoader.infoPlugin.Call<int>("GetInfo", new object[]
		{
			ConfigLoader.activity
		});
		bool result;
		// GetInfo maps 1 to true and 0 to false; any other value logs an error and also yields
		// false.
		if (num == 1)
		{
			result = true;
		}
		else
		{
			if (num == 0)
			{
				result = false;
			}
			else
			{
				Debug.LogError("[jar] not found com.info.plugin.Info");
				result = false;
			}
		}
		return result;
	}

	public static void CreateShortcutIcon(string name)
	{
		if (!ConfigLoader.initialized)
		{
			ConfigLoader.InitializeUnityPlayerActivity();
		}
		// Passes the activity, the caller's name and the icon name from IdsSetting.Instance;
		// nothing is returned.
		ConfigLoader.infoPlugin.Call("ShortcutIcon", new object[]
		{
			ConfigLoader.activity,
			name,
			IdsSetting.Instance.IconName
		});
	}

	public static string GetMacAddress()
	{
		if (!ConfigLoader.initialized)
		{
			ConfigLoader.InitializeUnityPlayerActivity();
		}
		return ConfigLoader.infoPlugin.Call<string>("GetMacAddress", new object[0]);
	}

	/// <summary>
	/// Sends the config request; its reply goes to ConfigReplyHandlers.ApplyInitConfig. The request
	/// is kept across scene loads, so the reply still arrives after the start scene loads.
	/// </summary>
	public static void Load()
	{
		HTTPRequest request = HTTPRequest.CreateRequest();
		Object.DontDestroyOnLoad(request.gameObject);
		request.Get(RedirectConfig.GameConfigName, new System.Action<HttpResponse>(ConfigReplyHandlers.ApplyInitConfig));
	}

	public static void InitializeUnityPlayerActivity()
	{
		Debug.LogError("[SystemProperty] Initialization");
		// Uses Java interop, so this works only in an Android player.
		ConfigLoader.activity = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
		ConfigLoader.infoPlugin = new AndroidJavaObject("com.timecheck.Info", new object[0]);
		// Set last, so the flag turns true only after both objects exist.
		ConfigLoader.initialized = true;
	}

	private static AndroidJavaObject activity;

	private static AndroidJavaObject infoPlugin;

	private static bool initialized;
}
