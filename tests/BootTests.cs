/*
 * Runs the game's start-up against a local config server and checks what follows: the config it
 * keeps, the lobby it reaches, and when the casino and game web views open and close. Most tests
 * start through Play.Boot, which serves the config body Base64-encoded, then poll with Play.Until
 * or step a fixed count of frames before asserting. Each using block disposes the HttpListener,
 * which stops the server when the test ends.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class BootTests
{
	/// <summary>
	/// Looks only at the first UniWebView that FindObjectOfType finds on an active object, and
	/// returns it only when its url matches exactly; any other view counts as no page.
	/// </summary>
	static UniWebView Page(string url) { return Object.FindObjectOfType<UniWebView>() is UniWebView v && v.url == url ? v : null; }

	[Fact]
	public void BootLoadsPlayerConfigAndLobby()
	{
		using (Play.Boot())
		{
			// The config comes from a real HTTP request on a worker thread, so frames are stepped
			// in real time until it lands, not for a fixed count.
			Assert.True(Play.Until(() => RedirectConfig.ActiveConfig != null));
			Assert.Equal("http://127.0.0.1/casino", RedirectConfig.ActiveConfig.redirect);
			// AndroidJavaObject records each call key in Calls, so this proves the start-up made
			// that device call.
			Assert.Contains("com.refermanager.InstallReferrerReceiver.GetRefer", AndroidJavaObject.Calls);
			Assert.Equal(10000, GameCore.Instance.SavedUserInfo.GetBalance());
			Assert.Equal("10000", Engine.Find("Lobby/coins/text").GetComponent<UnityEngine.UI.Text>().text);
			// Each public method of RedirectConfig whose name starts with SecondsSince is invoked
			// with no target and no arguments and cast to int, so any such method must be static,
			// take no parameters and return int.
			foreach (System.Reflection.MethodInfo count in typeof(RedirectConfig).GetMethods().Where(m => m.Name.StartsWith("SecondsSince")))
				Assert.InRange((int)count.Invoke(null, null), RedirectConfig.SecondsSinceUnixEpoch() - 1, RedirectConfig.SecondsSinceUnixEpoch() + 1);
		}
	}

	[Theory]
	[InlineData(500, "{}", "[init] status ClientError")]
	[InlineData(200, "null", "[init] config is null")]
	public void FailedOrNullReplyStillReachesLobbyWithNoConfig(int status, string body, string logged)
	{
		// Starts as a non-null marker, so the later check for null shows the listener really ran
		// with null.
		object sent = "none";
		Play.Fresh();
		// Serve is called directly rather than Play.Boot, so the listener can be added after Fresh
		// has cleared the dispatcher and before Host.Boot starts the game.
		using (Play.Serve(status, System.Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(body))))
		{
			EventDispatcher.AddListener(EventDispatcher.LoadMainConfig, data => sent = data);
			Host.Boot();
			Assert.True(Play.Until(() => sent == null && Engine.Find("Lobby") != null));
			Assert.Contains(logged, Debug.Logs);
			Assert.Null(RedirectConfig.ActiveConfig);
			Assert.False(GameCore.Instance.SyncManager.IsWebViewOpen("CASINO"));
		}
	}

	[Theory]
	[InlineData(false, true)]
	[InlineData(true, false)]
	public void CasinoOpensAtRedirectUnlessDemo(bool demo, bool opens)
	{
		using (Play.Boot(200, "{\"redirect\":\"http://127.0.0.1/casino\",\"isDemo\":" + demo.ToString().ToLower() + "}"))
		{
			Assert.True(Play.Until(() => RedirectConfig.ActiveConfig != null));
			Play.Frames(2);
			Assert.Equal(opens, GameCore.Instance.SyncManager.IsWebViewOpen("CASINO"));
			Assert.Equal(opens, Page("http://127.0.0.1/casino") != null);
		}
	}

	[Fact]
	public void ResumeOpensCasinoAgainAtRegisterUrlWithAutolog()
	{
		using (Play.Boot(200, "{\"redirect\":\"http://127.0.0.1/casino\",\"autolog\":\"abc\",\"isDemo\":false}"))
		{
			Assert.True(Play.Until(() => GameCore.Instance.SyncManager.IsWebViewOpen("CASINO")));
			GameCore.Instance.SyncManager.CloseWebView("CASINO");
			GameCore.Instance.SavedUserInfo.RegisterURL = "http://127.0.0.1/login?key={0}";
			// The test expects pause then resume to reopen the casino view, with the autolog value
			// abc filling the {0} of the register URL set above.
			Host.Execute("pause");
			Host.Execute("resume");
			Assert.True(GameCore.Instance.SyncManager.IsWebViewOpen("CASINO"));
			Assert.NotNull(Page("http://127.0.0.1/login?key=abc"));
		}
	}

	[Theory]
	[InlineData("key escape")]
	[InlineData("tap 5 100")]
	[InlineData("page move?direction=close")]
	[InlineData("navigate http://127.0.0.1/exit")]
	public void GameViewClosesBackToLobby(string command)
	{
		// A demo config is served, so no casino view opens over the lobby.
		using (Play.Boot(200, "{\"isDemo\":true}"))
		{
			Assert.True(Play.Until(() => InternetChecker.IsInternet()));
			Host.Execute("click Game_0");
			Assert.Equal(GameScreen.Slots, GameCore.CurrentScreen);
			Assert.Null(Engine.Find("Lobby"));
			Assert.NotNull(Page("http://127.0.0.1:8000/games/fruits.html"));
			Play.Frames(1);
			// Each command runs one frame after the game opens and is checked one frame later, so
			// the close can wait until the next frame.
			Host.Execute(command);
			Play.Frames(1);
			Assert.False(GameCore.Instance.SyncManager.IsWebViewOpen("GAME"));
			Assert.Equal(GameScreen.Lobby, GameCore.CurrentScreen);
			Assert.NotNull(Engine.Find("Lobby"));
		}
	}
}
