// The host's boot and lobby scenes and the web view prefabs: only the objects, names and
// serialized fields that the scripts look up.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static partial class Host
{
	static void BuildBoot()
	{
		Add<GameCore>(Make("GameCore"));
		GameObject checker = Make("InternetChecker");
		Add<InternetChecker>(checker);
		Add<SkeletonIRVExample>(checker);
	}

	static void BuildLobby()
	{
		GameObject lobby = Make("Lobby", null, true);
		Add<Image>(Make("front", Make("background", lobby.transform, true).transform, true));
		GameObject scroll = Make("scroll", lobby.transform, true);
		Add<ScrollRect>(scroll);
		GameObject panel = Make("panel", scroll.transform, true);
		GameObject coins = Make("coins", lobby.transform, true);
		Add<CoinsView>(coins, "txtCoins", Add<Text>(Make("text", coins.transform, true)));
		GameObject bonus = Make("bonus", lobby.transform, true);
		GameObject timer = Make("timer", bonus.transform, true);
		timer.SetActive(false);
		Add<BonusView>(bonus, "btnBonus", Add<Button>(Make("button", bonus.transform, true)), "goTimer", timer, "txtTimer", Add<Text>(timer));

		GameObject portrait = Make("portraitPanel", lobby.transform, true);
		Add<PortraitLoader>(portrait, "Portrait", Add<Text>(Make("hint", portrait.transform, true), "text", "Turn the phone for more games").gameObject);
		Add<DelayDestroy>(Add<Text>(Make("welcome", lobby.transform, true), "text", "Welcome!").gameObject);

		GameObject tile = Make("GameView", null, true);
		GameObject locker = Make("locker", tile.transform, true);
		Add<GameView>(tile, "_buttonGame", Add<Button>(tile), "_icoGame", Add<Image>(Make("icon", tile.transform, true)),
			"_costField", Add<Text>(Make("cost", locker.transform, true)), "_lockerInfo", locker);
		Engine.MakeAsset(tile);
		Add<GameController>(lobby, "PrefabGame", tile, "scrollPanel", panel.transform,
			"backs", new List<Sprite> { new Sprite { name = "back_landscape" }, new Sprite { name = "back_portrait" } });
	}

	/// <summary>The web view plug-in's demo: a cube that reports its first hit of the target.</summary>
	static void BuildWebDemo()
	{
		Add<UniWebViewCube>(Make("Cube"), "webViewDemo", Add<UniWebDemo>(Make("WebDemo")));
		Make("Target");
	}

	static void RegisterWebPrefabs()
	{
		GameObject web = Make("UniWebView");
		Add<UniWebView>(web);
		Resources.Register("Prefabs/UniWebView", web);
		GameObject ui = Make("WebViewPref");
		Add<WebUI>(ui);
		Resources.Register("Prefabs/WebViewPref", ui);
	}
}
