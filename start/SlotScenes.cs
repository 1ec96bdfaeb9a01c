// The slot scenes: the slot session ("slot": Slot, SlotView, RiskView, GlobalSound), the five-reel
// scene ("five": PrefabUGIUSpin, GUIMgr, a reel strip) and the "5ReelSlot2D" prefab.
using System.Collections.Generic;
using SlotCore;
using UnityEngine;
using UnityEngine.UI;

public static partial class Host
{
	static void BuildSlot()
	{
		Slot slot = SlotMachine(Make("Slot"));

		GameObject view = Make("SlotView");
		GameObject auto = Make("autoOn", view.transform);
		auto.SetActive(false);
		int[] lineCounts = { 1, 3, 5, 7, 9 };
		SlotButton[] lineButtons = new SlotButton[lineCounts.Length];
		for (int i = 0; i < lineCounts.Length; i++) lineButtons[i] = SlotButtonAt(view, "line" + lineCounts[i]);
		Add<SlotView>(view,
			"moneyDisplay", SlotText(view, "money"), "textMultiply", SlotText(view, "totalBet"),
			"textBet", SlotText(view, "lineBet"), "textWin", SlotText(view, "win"),
			"buttonExit", SlotButtonAt(view, "exit"), "spinButton", SlotButtonAt(view, "spin"),
			"buttonBet", SlotButtonAt(view, "bet"), "buttonMaxBet", SlotButtonAt(view, "maxbet"),
			"buttonAuto", SlotButtonAt(view, "auto"), "buttonCollect", SlotButtonAt(view, "collect"),
			"autoSpinIndicator", auto, "slot", slot, "lineCounts", lineCounts, "lineButtonList", lineButtons);

		// Found by the session when it starts (FindObjectOfType sees active objects only); the
		// session's RiskHandler hides it until a gamble.
		GameObject risk = Make("RiskView");
		SpriteRenderer[] history = new SpriteRenderer[5];
		for (int i = 0; i < history.Length; i++) history[i] = Add<SpriteRenderer>(Make("history" + (i + 1), risk.transform));
		Add<RiskView>(risk,
			"iconsCard", new[] { new Sprite { name = "card back" }, new Sprite { name = "red card" }, new Sprite { name = "black card" } },
			"cards", history, "mainCard", Add<SpriteRenderer>(Make("card", risk.transform)),
			"btnRedCard", SlotButtonAt(risk, "red"), "btnBlackCard", SlotButtonAt(risk, "black"), "btnClose", SlotButtonAt(risk, "close"),
			"txtCurrentMoney", SlotText(risk, "amount"), "txtNextMoney", SlotText(risk, "next"));

		Add<GlobalSound>(Make("GlobalSound"));

		GameObject coin = Make("CoinDrop");
		Add<SpriteRenderer>(coin, "enabled", false, "sprite", new Sprite { name = "coin" });
		Add<Animator>(coin);
		Add<CoinDrop>(coin);

		GameObject frame = Make("portraitFrame");
		Make("img", frame.transform);
		Add<SlotLoader>(frame);

		GameObject highlight = Make("HighlightLine");
		for (int i = 0; i < 4; i++) Add<LineRenderer>(Make("segment" + (i + 1), highlight.transform), "enabled", false);
		Add<HighlightLine>(highlight, "path", new[] { new Vector3(-2f, 1f, 0f), new Vector3(-1f, 0f, 0f), new Vector3(0f, -1f, 0f), new Vector3(1f, 0f, 0f), new Vector3(2f, 1f, 0f) });
	}

	static void BuildFiveReel()
	{
		Add<PrefabUGIUSpin>(Make("PrefabUGIUSpin"));
		GameObject gui = Make("GUIMgr", null, true);
		Add<Button>(Make("Spin", gui.transform, true));
		Add<GUIMgr>(gui);

		GameObject line = Make("Line");
		Tile[] tiles = new Tile[7];
		for (int i = 0; i < tiles.Length; i++)
		{
			GameObject go = Make("tile" + i, line.transform);
			go.transform.localPosition = new Vector3(0f, -i, 0f);
			Sprite[] symbols = new Sprite[9];
			for (int s = 0; s < symbols.Length; s++) symbols[s] = new Sprite { name = "symbol" + s };
			tiles[i] = Add<Tile>(go, "idx", i, "symbols", symbols, "spriteRenderer", Add<SpriteRenderer>(go, "sprite", symbols[i]));
		}
		Add<Line>(line, "items", tiles);
	}

	static void RegisterSlotPrefabs()
	{
		GameObject prefab = Make("5ReelSlot2D");
		SlotMachine(prefab);
		Add<SlotSimpleGUI>(prefab);
		Resources.Register("5ReelSlot2D", prefab);
	}

	/// <summary>
	/// A 5-reel, 3-row slot with its parts: symbols 0-4 and the wild 5, nine lines, bets 1, 2, 5,
	/// 10, 25; all nine lines played.
	/// </summary>
	public static Slot SlotMachine(GameObject go)
	{
		List<SlotSymbolInfo> symbols = new List<SlotSymbolInfo>();
		for (int i = 0; i < 6; i++) symbols.Add(new SlotSymbolInfo { symbolIndex = i, isWild = i == 5 });
		List<FrequencyWrapper> frequencies = new List<FrequencyWrapper>();
		for (int reel = 0; reel < 5; reel++) frequencies.Add(new FrequencyWrapper(6) { freq = new List<int> { 8, 7, 6, 5, 4, 2 } });
		List<PaysWrapper> pays = new List<PaysWrapper>();
		foreach (int[] p in new[] { new[] { 0, 0, 5, 10, 25 }, new[] { 0, 0, 5, 15, 30 }, new[] { 0, 0, 10, 20, 50 },
			new[] { 0, 0, 10, 30, 75 }, new[] { 0, 2, 20, 50, 100 }, new[] { 0, 5, 50, 100, 500 } })
			pays.Add(new PaysWrapper { pays = new List<int>(p) });
		List<LinesWrapper> lines = new List<LinesWrapper>();
		foreach (int[] rows in new[] { new[] { 1, 1, 1, 1, 1 }, new[] { 0, 0, 0, 0, 0 }, new[] { 2, 2, 2, 2, 2 },
			new[] { 0, 1, 2, 1, 0 }, new[] { 2, 1, 0, 1, 2 }, new[] { 0, 0, 1, 2, 2 }, new[] { 2, 2, 1, 0, 0 },
			new[] { 1, 0, 0, 0, 1 }, new[] { 1, 2, 2, 2, 1 } })
			lines.Add(new LinesWrapper { positions = new List<int>(rows) });
		List<aSlot.BetsWrapper> bets = new List<aSlot.BetsWrapper>();
		foreach (int value in new[] { 1, 2, 5, 10, 25 }) bets.Add(new aSlot.BetsWrapper { value = value, canBet = true });

		Add<SlotCredits>(go, "linesPlayed", 9);
		Add<SlotWins>(go);
		Add<SlotCompute>(go);
		Add<SlotLines>(go);
		return Add<Slot>(go, "symbols", symbols, "frequencies", frequencies, "pays", pays, "lines", lines, "bets", bets,
			"randomSource", RandomSource.RngMersenneTwister, "reelCount", 5, "rowCount", 3);
	}

	static TextMesh SlotText(GameObject parent, string name)
	{
		return Add<TextMesh>(Make(name, parent.transform), "text", "");
	}

	static SlotButton SlotButtonAt(GameObject parent, string name)
	{
		return Add<SlotButton>(Make(name, parent.transform));
	}
}
