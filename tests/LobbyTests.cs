/*
 * Drives the lobby after a demo boot: the game grid in both orientations, buying games, the coin
 * counter's tween, the timed bonus, and saving the player. Tests that span a restart boot twice,
 * the second time with keepSave, so the prefs file from the first run is read again. The last two
 * tests skip booting and call the storage and payment code straight after Play.Fresh.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

public class LobbyTests
{
	const string Demo = "{\"isDemo\":true}";

	static T At<T>(string path) { return Engine.Find(path).GetComponent<T>(); }
	static int Coins { get { return GameCore.Instance.SavedUserInfo.Coins; } }

	[Fact]
	public void GridPlacesEveryGameAndAgainWhenOrientationFlips()
	{
		using (Play.Boot(200, Demo))
		{
			// The scroll panel gets one child per game config, so this count follows the config
			// list.
			Assert.Equal(GamesManager.GetConfigs().Count, Engine.Find("Lobby/scroll/panel").transform.childCount);
			Assert.Equal(new Vector2(230, -60), At<RectTransform>("Game_2").anchoredPosition);
			Assert.Equal("back_landscape", At<Image>("Lobby/background/front").sprite.name);
			// Turns the 1280 by 720 screen set by Play.Fresh into a portrait one; the layout is
			// checked one frame later.
			Host.Execute("screen 720 1280");
			Play.Frames(1);
			Assert.Equal(new Vector2(-170, -320), At<RectTransform>("Game_2").anchoredPosition);
			Assert.Equal(new Vector2(0, 650), At<RectTransform>("Lobby/scroll/panel").sizeDelta);
			Assert.Equal("back_portrait", At<Image>("Lobby/background/front").sprite.name);
			Assert.Equal(new Vector2(-150, -60), At<RectTransform>("Lobby/coins").anchoredPosition);
			Assert.Equal(new Vector2(0, 1), At<ScrollRect>("Lobby/scroll").normalizedPosition);
		}
	}

	[Fact]
	public void BuyingALockedGameUnlocksItForGoodAndATooDearOneIsRefused()
	{
		using (Play.Boot(200, Demo))
		{
			// Game_2 costs 5000 of the 10000 start coins. Game_4 costs more than the 5000 left, so
			// its click leaves the coins and its locker as they were and logs a popup.
			Host.Execute("click Game_2");
			Assert.Equal(5000, Coins);
			Assert.Null(Engine.Find("Game_2/locker"));
			Host.Execute("click Game_4");
			Assert.Equal(5000, Coins);
			Assert.NotNull(Engine.Find("Game_4/locker"));
			Assert.Contains("Popup", Debug.Logs);
			Host.Execute("pause");
		}
		using (Play.Boot(200, Demo, true))
		{
			Assert.Equal(5000, Coins);
			Assert.Null(Engine.Find("Game_2/locker"));
			// Game_3 was never bought, so its locker shows that the restart did not unlock
			// everything.
			Assert.NotNull(Engine.Find("Game_3/locker"));
		}
	}

	[Fact]
	public void CoinsTextFollowsTheBalanceThroughATween()
	{
		using (Play.Boot(200, Demo))
		{
			Text text = At<Text>("Lobby/coins/text");
			// BuyCoins adds to the balance at once, taking it from 10000 to 20000, while the text
			// only reaches 20000 after a tween over several frames.
			At<CoinsView>("Lobby/coins").BuyCoins(new Product());
			Assert.Equal(20000, Coins);
			Play.Frames(2);
			// The text is grouped by the current culture, so comma, dot and non-breaking space
			// separators are stripped before parsing; midway must lie strictly between 10000 and
			// 20000.
			int midway = int.Parse(text.text.Replace(",", "").Replace(".", "").Replace("\u00a0", ""));
			Assert.InRange(midway, 10001, 19999);
			Play.Frames(10);
			Assert.Equal(20000.ToString("#,##0"), text.text);
		}
	}

	[Fact]
	public void BonusPaysOnceThenCountsDownAcrossARestartAndRespawns()
	{
		using (Play.Boot(200, Demo))
		{
			// The second click must do nothing: the bonus pays 1000 once, taking 10000 to 11000,
			// then locks the button.
			Host.Execute("click bonus/button");
			Host.Execute("click bonus/button");
			Assert.Equal(11000, Coins);
			Assert.False(At<Button>("bonus/button").interactable);
			Play.Frames(2);
			Assert.Equal("04:59", At<Text>("bonus/timer").text);
			Host.Execute("quit");
		}
		using (Play.Boot(200, Demo, true))
		{
			Assert.Equal(11000, Coins);
			Assert.False(At<Button>("bonus/button").interactable);
			// 62 frames of 5 s each advance 310 s of game time, past the five-minute countdown, so
			// the button unlocks and the timer object is gone.
			Play.Frames(62, 5f);
			Assert.True(At<Button>("bonus/button").interactable);
			Assert.Null(Engine.Find("bonus/timer"));
		}
	}

	[Fact]
	public void SavedPlayerIsReadBackWhole()
	{
		Play.Fresh();
		// Every field gets a non-default value, so a field lost between save and load would show
		// in the comparison.
		UserInfo saved = new UserInfo { Coins = 1234, InstallDate = "2026-12-14", CountLoginDemo = 2, CountLoginCasino = 3, CountLoginThisDay = 4,
			CurrentDayOfYear = 348, TimeClickBonus = 1797216263, RegisterURL = "http://127.0.0.1/r?{0}", OpenGamesIds = new List<int> { 3, 4 } };
		UserInfoStorage.SaveUserInfo(saved);
		// Setting FilePath to itself drops the cached dictionary in PlayerPrefs, so the load below
		// reads the file from disk, not the values still in memory.
		PlayerPrefs.FilePath = PlayerPrefs.FilePath;
		UserInfo loaded = UserInfoStorage.LoadUserInfo();
		Assert.Equal(new object[] { 1234, "2026-12-14", 2, 3, 4, 348, 1797216263, "http://127.0.0.1/r?{0}", "3,4" },
			new object[] { loaded.Coins, loaded.InstallDate, loaded.CountLoginDemo, loaded.CountLoginCasino, loaded.CountLoginThisDay,
				loaded.CurrentDayOfYear, loaded.TimeClickBonus, loaded.RegisterURL, string.Join(",", loaded.OpenGamesIds) });
	}

	/// <summary>
	/// Records which callback PayBalance08 called; none means neither was called.
	/// </summary>
	class Payment : IPaymentCallback
	{
		public string outcome = "none";
		public void SuccessPay() { outcome = "paid"; }
		public void FailPay() { outcome = "failed"; }
	}

	/// <summary>
	/// Against a cost of 500: a bound 500 pays and leaves 0; a bound 499 falls one short, fails and
	/// keeps 499; an unbound 500 gets no callback and keeps its coins.
	/// </summary>
	[Theory]
	[InlineData(500, true, "paid", 0)]
	[InlineData(499, true, "failed", 499)]
	[InlineData(500, false, "none", 500)]
	public void PayChargesOnlyABoundBalanceThatCoversTheCost(int balance, bool bound, string outcome, int left)
	{
		Play.Fresh();
		UserInfo user = new UserInfo { Coins = balance };
		if (bound) UserInfoRegistry.BindProvider01(user); else UserInfoRegistry.UnbindProvider01(user);
		Payment payment = new Payment();
		UserInfoRegistry.PayBalance08(500, payment);
		Assert.Equal(outcome, payment.outcome);
		Assert.Equal(left, user.Coins);
		// SetBalance and GetBalance must round-trip whatever the payment did.
		user.SetBalance(balance);
		Assert.Equal(balance, user.GetBalance());
	}
}
