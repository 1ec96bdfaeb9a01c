// Test helpers: a fresh game as the host starts it, frames run without waiting, and a config
// server of the test's own on 127.0.0.1.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Play
{
	/// <summary>Forgets what an earlier test left in the game's statics and the saved prefs.</summary>
	public static void Fresh(bool keepSave = false)
	{
		((IDictionary<string, EventDispatcher.EventCallback>)typeof(EventDispatcher).GetField("completations", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).Clear();
		CallbackTimer.ActiveTimers.Clear();
		RedirectConfig.ApplyConfigWithCasinoCheck(null);
		GameCore.CurrentScreen = GameScreen.Lobby;
		if (!keepSave)
		{
			PlayerPrefs.FilePath = Path.GetTempFileName();
			File.Delete(PlayerPrefs.FilePath);
		}
		Debug.Logs.Clear();
		AndroidJavaObject.Calls.Clear();
		AndroidJavaObject.Answers.Clear();
		Screen.width = 1280;
		Screen.height = 720;
	}

	public static void Frames(int count, float seconds = 0.05f)
	{
		for (int i = 0; i < count; i++) Engine.Step(seconds);
	}

	/// <summary>Runs frames until done holds, for at most ten seconds of real time; unless fast, game time keeps
	/// to the clock, so HTTPRequest's timeout can't pass before a slow reply.</summary>
	public static bool Until(Func<bool> done, bool fast = false)
	{
		DateTime end = DateTime.Now.AddSeconds(10);
		while (!done() && DateTime.Now < end)
		{
			Engine.Step(0.05f);
			Thread.Sleep(fast ? 2 : 50);
		}
		return done();
	}

	/// <summary>Starts the game against a config server that answers the given status and body, and runs it to the lobby.</summary>
	public static HttpListener Boot(int status = 200, string config = "{\"redirect\":\"http://127.0.0.1/casino\",\"isDemo\":false}", bool keepSave = false)
	{
		Fresh(keepSave);
		HttpListener server = Serve(status, Convert.ToBase64String(Encoding.UTF8.GetBytes(config)));
		Host.Boot();
		Assert.True(Until(() => Engine.Find("Lobby") != null));
		Frames(1);
		return server;
	}

	public static HttpListener Serve(int status, string body)
	{
		TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		int port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		HttpListener server = new HttpListener();
		server.Prefixes.Add("http://127.0.0.1:" + port + "/");
		server.Start();
		IdsSetting.Instance.GameConfig = "http://127.0.0.1:" + port + "/config";
		IdsSetting.Instance.ReachabilityURL = "http://127.0.0.1:" + port + "/";
		new Thread(() =>
		{
			try
			{
				while (server.IsListening)
				{
					HttpListenerContext context = server.GetContext();
					byte[] bytes = Encoding.UTF8.GetBytes(body);
					context.Response.StatusCode = status;
					context.Response.OutputStream.Write(bytes, 0, bytes.Length);
					context.Response.Close();
				}
			}
			catch (HttpListenerException) { }
			catch (ObjectDisposedException) { }
		}) { IsBackground = true }.Start();
		return server;
	}
}
