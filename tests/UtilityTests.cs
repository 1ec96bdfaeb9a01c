/*
 * Tests utility behaviours by driving a simulated player: Play boots or resets state and advances
 * frames, Host.Execute sends console-style commands, and Engine.Find and Debug.Logs show the
 * results. Tests that call Play.Boot dispose it through using, while the rest start from
 * Play.Fresh so that logs and stubbed Java answers don't carry over between tests.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class UtilityTests
{
	[Fact]
	public void SmallEffectsShowStopVanishAndFollowTheOrientation()
	{
		using (Play.Boot())
		{
			Assert.NotNull(Engine.Find("Lobby/welcome"));
			Assert.Null(Engine.Find("portraitPanel/hint"));
			// A portrait screen size swaps the lobby welcome for the portrait hint, but only after
			// the 41 frames below have passed.
			Host.Execute("screen 720 1280");
			Play.Frames(41);
			Assert.Null(Engine.Find("Lobby/welcome"));
			Assert.NotNull(Engine.Find("portraitPanel/hint"));
			Host.Execute("scene slot");
			Play.Frames(2);
			Assert.NotNull(Engine.Find("portraitFrame/img"));
			// Going back to landscape removes the portrait frame image within one frame.
			Host.Execute("screen 1280 720");
			Play.Frames(1);
			Assert.Null(Engine.Find("portraitFrame/img"));
			Host.Execute("send CoinDrop ShowMotion");
			// Skip(1) drops the first component so the two checked components are the effect's
			// visibility and motion state, whose ToString values are joined.
			Assert.Equal("shows coin, playing CoinDrop", string.Join(", ", Engine.Find("CoinDrop").GetComponents<Component>().Skip(1).Take(2)));
			Play.Frames(21);
			// After 21 frames the motion ends on its own, hiding the coin and switching to Stop.
			Assert.Equal("hidden coin, playing Stop", string.Join(", ", Engine.Find("CoinDrop").GetComponents<Component>().Skip(1).Take(2)));
			LineRenderer[] lines = Engine.Find("HighlightLine").GetComponentsInChildren<LineRenderer>();
			Host.Execute("send HighlightLine DrawLines");
			Assert.All(lines, l => Assert.True(l.enabled));
			// The second line's second point is expected one unit below the origin after
			// DrawLines.
			Assert.Equal(new Vector3(0f, -1f, 0f), lines[1].positions[1]);
			Host.Execute("send HighlightLine SetVisible false");
			Assert.All(lines, l => Assert.False(l.enabled));
		}
	}

	[Fact]
	public void ReachabilityStatusIsLoggedAtBoot()
	{
		using (Play.Boot(200, "{\"isDemo\":true}"))
			Assert.True(Play.Until(() => Debug.Logs.Contains("InternetReachabilityVerifier.Status: NetVerified")));
	}

	[Fact]
	public void CubeReportsOnlyItsFirstHitOfTheTargetAsFirst()
	{
		Play.Fresh();
		Host.Init();
		Engine.LoadNow("demo");
		Play.Frames(2);
		Host.Execute("hit Cube Target");
		Host.Execute("hit Target Cube");
		// The two hits come from opposite sides, yet the logs show one first hit followed by a
		// later one, so the flag is set only once.
		Assert.Equal(new[] { "first True", "first False" }, Debug.Logs.FindAll(l => l.StartsWith("[UniWebDemo]")).ConvertAll(l => l.Substring(l.IndexOf("first"))));
	}

	[Theory]
	[InlineData("1", true, false)]
	[InlineData("0", false, false)]
	[InlineData("7", false, true)]
	public void HasInfoOnlyWhenTheJavaSideAnswersOne(string answer, bool has, bool error)
	{
		Play.Fresh();
		AndroidJavaObject.Answers["com.timecheck.Info.GetInfo"] = answer;
		Assert.Equal(has, ConfigLoader.HasInfo());
		// Any answer other than "1" or "0", as "7" here, must also log the missing-jar message.
		Assert.Equal(error, Debug.Logs.Contains("[jar] not found com.info.plugin.Info"));
	}

	[Fact]
	public void AndroidCallsReachTheDeviceAndAReferrerOtherThanEmptyIsKept()
	{
		Play.Fresh();
		AndroidJavaObject.Answers["com.timecheck.Info.GetMacAddress"] = "02:00:00:00:00:01";
		Assert.Equal("02:00:00:00:00:01", ConfigLoader.GetMacAddress());
		ConfigLoader.CreateShortcutIcon("Lobby");
		Assert.Contains("[device] com.timecheck.Info.ShortcutIcon(com.unity3d.player.UnityPlayer.currentActivity, Lobby, icon)", Debug.Logs);
		AndroidJavaObject.Answers["com.refermanager.InstallReferrerReceiver.GetRefer"] = "utm_source=ads";
		AnalyticsReporter.Initialize();
		AndroidJavaObject.Answers["com.refermanager.InstallReferrerReceiver.GetRefer"] = "empty";
		AnalyticsReporter.Initialize();
		// The second Initialize gets "empty", and the earlier referrer is kept rather than
		// overwritten.
		Assert.Equal("utm_source=ads", AnalyticsReporter.ReferralSource);
	}

	[Fact]
	public void TimerFiresOnlyBelowZeroRepeatsAndInRealTimeIgnoresFrames()
	{
		using (Play.Boot(200, "{\"isDemo\":true}"))
		{
			int once = 0, loop = 0, real = 0;
			CallbackTimer.CallAfter(() => once++, 1f);
			CallbackTimer.LoopAfter(() => loop++, 1f);
			CallbackTimer.CallAfter(() => real++, 5f).SetRealTime(true);
			// After two 0.5 s frames exactly 1 s has passed, and neither timer has fired, because
			// it fires only once the remaining time drops below zero.
			Play.Frames(2, 0.5f);
			Assert.Equal(new[] { 0, 0 }, new[] { once, loop });
			Play.Frames(1, 0.5f);
			Assert.Equal(new[] { 1, 1 }, new[] { once, loop });
			Play.Frames(3, 0.5f);
			// Three more frames bring the total to 3 s: the one-shot stays at 1 while the loop
			// reaches 2.
			Assert.Equal(new[] { 1, 2, 0 }, new[] { once, loop, real });
			// A single 100 s frame still doesn't fire the real-time timer, which shows that it
			// ignores frame deltas.
			Play.Frames(1, 100f);
			Assert.Equal(0, real);
		}
	}

	[Fact]
	public void RemovingAListenerTakesOffOnlyItsLastAddition()
	{
		Play.Fresh();
		string heard = "";
		EventDispatcher.EventCallback a = data => heard += "a", b = data => heard += "b";
		EventDispatcher.AddListener("E", a);
		EventDispatcher.AddListener("E", b);
		EventDispatcher.AddListener("E", a);
		// The listener list was a, b, a, and removing a takes off only the last a, so dispatching
		// prints "ab".
		EventDispatcher.RemoveListener("E", a);
		EventDispatcher.Dispatch("E", null);
		Assert.Equal("ab", heard);
	}

	[Fact]
	public void MersenneTwisterGivesTheKnownSequencesAndKeepsItsRanges()
	{
		Assert.Equal(3499211612u, new MersenneTwister(5489).GenerateUInt32());
		MersenneTwister keyed = new MersenneTwister(new[] { 0x123, 0x234, 0x345, 0x456 });
		Assert.Equal(new[] { 1067595299u, 955945823u }, new[] { keyed.GenerateUInt32(), keyed.GenerateUInt32() });
		for (int i = 0; i < 1000; i++)
		{
			Assert.InRange(keyed.Next(10), 0, 9);
			Assert.InRange(keyed.Next(-3, 3), -3, 2);
			// NextDoubleUnit must never return exactly 0 or 1.
			Assert.InRange(keyed.NextDoubleUnit(), double.Epsilon, 1 - double.Epsilon);
		}
		Assert.Equal(0, keyed.Next(1));
		// When both bounds are equal, Next returns that bound instead of throwing.
		Assert.Equal(4, keyed.Next(4, 4));
		Assert.Throws<ArgumentOutOfRangeException>(() => keyed.Next(-1));
		// Equal bounds on the uint overload throw, which differs from Next(4, 4).
		Assert.Throws<ArgumentOutOfRangeException>(() => keyed.GenerateUInt32(5u, 5u));
	}
}
