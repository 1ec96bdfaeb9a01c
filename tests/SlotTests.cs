/*
 * Tests the slot games: a full session from the lobby, each way a SlotController can subscribe,
 * the five-reel prefab, the reel strip's roll, line pays and the gamble round. Outcomes are fixed
 * by rewriting each reel's symbol weights so that one symbol has weight 1 and the rest 0. Spins
 * are waited for with Play.Until in fast mode. Some tests boot the whole game; others build only
 * the scene or slot they need through Host.Init and Engine.Reset, with no config server.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using SlotCore;
using UnityEngine;
using Xunit;

public class SlotTests
{
	static T At<T>(string path) { return Engine.Find(path).GetComponent<T>(); }
	static int Coins { get { return GameCore.Instance.SavedUserInfo.Coins; } }

	/// <summary>Makes every cell of a reel show one symbol, reel by reel.</summary>
	static void Only(Slot slot, params int[] symbolOfReel)
	{
		// Each weight list has six entries, one per symbol 0 to 5, so Only(slot, 0, 0, 0, 0, 0)
		// makes every cell of all five reels show symbol 0; reels past the given count keep their
		// weights.
		for (int reel = 0; reel < symbolOfReel.Length; reel++)
		{
			List<int> weights = new List<int> { 0, 0, 0, 0, 0, 0 };
			weights[symbolOfReel[reel]] = 1;
			slot.frequencies[reel].freq = weights;
		}
	}

	static Slot Spun(int bet, int lines, params int[] symbolOfReel)
	{
		// Builds a lone Slot with no lobby or config server; spin(false) must return true, or no
		// spin starts and the wait below means nothing.
		Host.Init();
		Engine.Reset();
		Slot slot = null;
		Engine.Build(() => slot = Host.SlotMachine(Host.Make("Slot")));
		Only(slot, symbolOfReel);
		slot.refs.Credits.betPerLine = bet;
		slot.refs.Credits.linesPlayed = lines;
		Assert.True(slot.spin(false));
		Assert.True(Play.Until(() => slot.state == SpinState.idle, true));
		return slot;
	}

	[Fact]
	public void SlotSessionChargesSpinsLeavesTheWinPendingGamblesAndExits()
	{
		using (Play.Boot())
		{
			Host.Execute("scene slot");
			Play.Frames(2);
			Slot slot = At<Slot>("Slot");
			Only(slot, 0, 0, 0, 0, 0);
			Host.Execute("click bet");
			Host.Execute("click line5");
			Host.Execute("click spin");
			Assert.Equal(SpinState.spinning, slot.state);
			// The test expects one bet click to raise the bet to 2 and line5 to play five lines, a
			// charge of 2 times 5, 10 coins.
			Assert.Equal(10000 - 2 * 5, Coins);
			Assert.True(Play.Until(() => slot.state == SpinState.idle, true));
			Assert.Equal("250", At<TextMesh>("SlotView/win").text);
			// The 250 win shows but is not yet paid, so coins stay at 9990 until the gamble screen
			// is closed.
			Assert.Equal(9990, Coins);
			Assert.True(Play.Until(() => At<SlotButton>("SlotView/collect").ToString() == "button active", true));
			Host.Execute("click collect");
			Assert.Equal("Gamble Amount\n250", At<TextMesh>("RiskView/amount").text);
			Host.Execute("click close");
			// Closing the gamble without a guess banks the full 250.
			Assert.Equal(9990 + 250, Coins);
			Host.Execute("click exit");
			Play.Frames(1);
			Assert.NotNull(Engine.Find("Lobby"));
			Assert.Null(Engine.Find("Slot"));
		}
	}

	[Theory]
	[InlineData("SubscribeButtons")]
	[InlineData("SubscribeAllHandlers")]
	[InlineData("SubscribeAllHandlersFour")]
	[InlineData("SubscribeAllView")]
	public void OtherSessionsSpinStepTheBetBankOnceAutoSpinAndLetGoOfTheSlotEvents(string subscribe)
	{
		Play.Fresh();
		Host.Init();
		Engine.Reset();
		Engine.LoadNow("slot");
		Slot slot = At<Slot>("Slot");
		SlotView view = At<SlotView>("SlotView");
		view.enabled = false;
		UserInfo user = new UserInfo();
		SlotController controller = new SlotController();
		controller.EnterStandardSession(slot, new ReelState { ReelValues = new[] { 1, 2, 5, 10, 25 }, LineCount = 9 }, view, user);
		// The test name picks the Subscribe method called by reflection, so each must be public
		// and take no arguments.
		typeof(SlotController).GetMethod(subscribe).Invoke(controller, null);
		Only(slot, 0, 0, 0, 0, 0);
		Host.Execute("click spin");
		Host.Execute("click maxbet");
		Assert.True(Play.Until(() => slot.state == SpinState.idle, true));
		// maxbet clicked while the reels spin changes nothing here: the spin costs 1 on 9 lines, 9
		// coins, and wins 25 per line, 225.
		Assert.Equal(new[] { 10000 - 9, 9 * 25 }, new[] { user.Coins, slot.refs.Wins.total });
		Host.Execute("click bet");
		Host.Execute("click collect");
		Host.Execute("click close");
		Only(slot, 1, 0, 0, 0, 0);
		Host.Execute("click spin");
		Assert.True(Play.Until(() => slot.state == SpinState.idle, true));
		// After collect and close bank the 225, one bet click steps ReelValues from 1 to 2, so
		// this spin costs 2 on 9 lines, 18; a 1 on the first reel breaks every line, so nothing is
		// won.
		Assert.Equal(10000 - 9 + 225 - 2 * 9, user.Coins);
		Host.Execute("click collect");
		// With no win there is nothing to gamble, so collect opens no RiskView.
		Assert.Null(Engine.Find("RiskView"));
		Host.Execute("click auto");
		Assert.Equal(SpinState.spinning, slot.state);
		Host.Execute("click auto");
		Host.Execute("click exit");
		Play.Frames(1);
		// After exit, neither private static event on Slot may hold a handler whose target is the
		// controller; a null delegate counts as empty.
		foreach (string e in new[] { "OnLineWin", "AfterSpin" })
			Assert.DoesNotContain(controller, (((System.Delegate)typeof(Slot).GetField(e, BindingFlags.NonPublic | BindingFlags.Static).GetValue(null))?.GetInvocationList() ?? new System.Delegate[0]).Select(d => d.Target));
	}

	[Fact]
	public void FiveReelPrefabIsMadeWithItsGuiOffAndSpinsFromGuiMgr()
	{
		using (Play.Boot())
		{
			Host.Execute("scene five");
			Play.Frames(2);
			Slot slot = At<Slot>("5ReelSlot2D(Clone)");
			// Its SlotSimpleGUI is disabled, so no Spin button from that GUI is drawn; the Spin
			// clicked below comes from elsewhere and must still start the slot.
			Assert.False(slot.GetComponent<SlotSimpleGUI>().enabled);
			Assert.DoesNotContain(GUI.drawn, d => d.StartsWith("\"Spin\""));
			Host.Execute("click Spin");
			Assert.Equal(SpinState.spinning, slot.state);
			Assert.True(Play.Until(() => slot.state == SpinState.idle, true));
		}
	}

	[Fact]
	public void ReelStripMovesTheTopTileBelowAndTweensAllSevenIntoPlace()
	{
		Host.Init();
		Engine.Reset();
		Engine.LoadNow("five");
		Line line = At<Line>("Line");
		Tile top = line.items[0];
		// The strip has seven tiles; rolling moves the one at index 0 to index 6, places it at y
		// -7 just below the last, and gives it a sprite from its own symbols.
		line.RollCells(false);
		Assert.Same(top, line.items[6]);
		Assert.Equal(-7f, top.transform.localPosition.y);
		Assert.Contains(top.spriteRenderer.sprite, top.symbols);
		Play.Frames(20);
		// After 20 frames the tween has settled: tile i has idx i and sits at y -i, checked to
		// three decimal places.
		for (int i = 0; i < 7; i++)
		{
			Assert.Equal(i, line.items[i].idx);
			Assert.Equal(-i, line.items[i].transform.localPosition.y, 3);
		}
	}

	[Fact]
	public void LinesPayFromTheLeftWithWildsAndOnlyWhenPlayed()
	{
		// At bet 1 on 9 lines, three 0s from the left pay 5 a line, so 45.
		Assert.Equal(9 * 5, Spun(1, 9, 0, 0, 0, 1, 1).refs.Wins.total);
		// A 1 on the first reel breaks every line, so nothing pays even though four 0s follow.
		Assert.Equal(0, Spun(1, 9, 1, 0, 0, 0, 0).refs.Wins.total);
		// Here 5 stands in for 0 on reels one and three, giving three 0s and 10 a line.
		Assert.Equal(9 * 10, Spun(1, 9, 5, 0, 5, 0, 2).refs.Wins.total);
		Assert.Equal(9 * 500, Spun(1, 9, 5, 5, 5, 5, 5).refs.Wins.total);
		Slot played = Spun(2, 3, 0, 0, 0, 0, 0);
		Assert.Equal(3 * 25 * 2, played.refs.Wins.total);
		Assert.Equal(new[] { 0, 1, 2 }, played.refs.Wins.lines.Select(l => l.linesWon));
	}

	[Fact]
	public void GambleDoublesOnARightGuessLosesAllOnAWrongOneAndCloseBanks()
	{
		Host.Init();
		Engine.Reset();
		Engine.LoadNow("slot");
		RiskView view = At<RiskView>("RiskView");
		RiskHandler risk = new RiskHandler(view);
		int? result = null;
		// close with no guess hands back the stake of 10 and hides the view.
		risk.StartRisk(10, r => result = r);
		Host.Execute("click close");
		Assert.Equal(10, result);
		Assert.False(view.gameObject.activeSelf);
		bool doubled = false, lost = false;
		// The card is random, so rounds repeat, at most 100, until both a right and a wrong red
		// guess have been seen; a null result means the round is still open after a right guess.
		for (int round = 0; round < 100 && !(doubled && lost); round++)
		{
			result = null;
			risk.StartRisk(10, r => result = r);
			Host.Execute("click red");
			if (result == null)
			{
				doubled = true;
				// A right guess doubles 10 to 20 and keeps the round open until close banks it.
				Assert.Equal("Gamble Amount\n20", view.CurrentMoneyText.text);
				Assert.Equal("red card", At<SpriteRenderer>("RiskView/card").sprite.name);
				Host.Execute("click close");
				Assert.Equal(20, result);
			}
			else
			{
				lost = true;
				// A wrong guess ends the round at once with 0 and hides the view.
				Assert.Equal(0, result);
				Assert.False(view.gameObject.activeSelf);
			}
		}
		Assert.True(doubled && lost);
	}
}
