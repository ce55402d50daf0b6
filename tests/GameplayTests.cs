using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>Fishing through the real scene: cast, bite, hook, reel, the catch or escape screens, the HUD.</summary>
public class GameplayTests
{
	/// <summary>
	/// Each click is one frame pressed, then a release frame and three more frames. These arrays
	/// are shared by every test, so they are cloned rather than edited.
	/// </summary>
	static readonly string[] Fishing = { "click PlayButton", "click Env0" };
	// The settings' tutorial switch: off, a fish runs with a slack line and treasure can bite.
	static readonly string[] Expert = { "click SettingsButton", "click TutorialButton", "click BackButton", "click PlayButton", "click Env0" };

	/// <summary>Casts, hooks at the bite and holds until the catch is landed.</summary>
	static string Land(Game g)
	{
		// "wait 2" is 60 frames of 1/30 s. "press Water" sets the button down without letting go,
		// so it stays held through the 210 frames of "wait 7" until "release".
		return g.Do("click Water", "wait 2", "press Water", "wait 7", "release");
	}

	/// <summary>The same way to the water, ending in environment pEnv.</summary>
	static string[] At(string[] pPath, int pEnv)
	{
		// The clone keeps the static Fishing and Expert arrays unchanged for later tests.
		string[] tPath = (string[])pPath.Clone();
		// For example, At(Fishing, 15) gives { "click PlayButton", "click Env15" }.
		tPath[tPath.Length - 1] = "click Env" + pEnv;
		return tPath;
	}

	static string[] Names(int pEnv)
	{
		// Scene.FishNames holds six names per environment. Environment 2 takes entries 12 to 17.
		return System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Take(System.Linq.Enumerable.Skip(Scene.FishNames, pEnv * 6), 6));
	}

	[Fact]
	public void CastInTheChosenEnvironmentBitesAndLandsOneOfItsFish()
	{
		using (Game g = new Game())
		{
			// The value is written before the menu clicks, so it is already stored when Env2 is
			// clicked.
			PlayerPrefs.SetInt("UnlockedEnvironment", 3);
			string s = g.Do("click PlayButton", "click Env2");
			Assert.Contains("River2Water", s);
			Assert.DoesNotContain("PondWater", s);
			s = g.Do("click Water");
			Assert.DoesNotContain("image:Water", s);
			Assert.Contains("Bait", s);
			// PlayerPrefs start cleared, so 19 is the count after a single cast.
			Assert.Equal(19, PlayerPrefs.GetInt("EnergyCount"));
			s = g.Do("wait 2");
			Assert.Contains("HookHint \"PRESS NOW TO HOOK THE FISH!\"", s);
			Assert.Contains("Bubbles", s);
			// This is an exact float comparison.
			Assert.Equal(11.2f, FishAnimationController._instance.animation["Swim"].speed);
			// A lift ten times as long still reaches its end.
			GameObject.Find("LiftEnd").transform.position += new Vector3(0, 90, 0);
			s = g.Do("press Water", "wait 7", "release");
			// Groups[1] is the text between the quotes. With no match it is empty, and the
			// Contains check below fails.
			string tName = Regex.Match(s, "FishName \"(.*)\"").Groups[1].Value;
			Assert.Contains(tName, Names(2));
			// The weight has two decimals, for example "FishWeight \"3.25 Lbs\"".
			Assert.Matches("FishWeight \"\\d+\\.\\d\\d Lbs\"", s);
			Assert.Matches("(Common|Rare|VeryRare)Frame", s);
			Assert.Contains("SaveButton", s);
			// The catch count is stored under the fish's own name as the key.
			Assert.Equal(1, PlayerPrefs.GetInt(tName));
		}
	}

	[Theory]
	[InlineData("SellButton", 0)]
	[InlineData("SaveButton", 1)]
	[InlineData("ReleaseButton", 0)]
	public void EveryChoicePaysCoinsASecondLaterAndOnlySaveFillsTheAquarium(string pButton, int pInTank)
	{
		using (Game g = new Game())
		{
			g.Do(Fishing);
			Assert.Contains("FishName \"Crappie\"", Land(g));
			// The coins still read 0 straight after the click. The next "wait 1" (30 frames) is
			// needed before the 25 appear.
			string s = g.Do("click " + pButton);
			Assert.Contains("CoinsText \"0\"", s);
			Assert.Equal(0, PlayerPrefs.GetInt("TotalCoins"));
			s = g.Do("wait 1");
			Assert.Contains("CoinsText \"25\"", s);
			Assert.Equal(25, PlayerPrefs.GetInt("TotalCoins"));
			Assert.Contains("image:Water", s);
			// The aquarium key is "CF" plus the fish name. Only the SaveButton row expects 1.
			Assert.Equal(pInTank, PlayerPrefs.GetInt("CFCrappie"));
		}
	}

	[Fact]
	public void LevelBarCountsCatchesAndTheFifthLevelUnlocksASpot()
	{
		using (Game g = new Game())
		{
			g.Do(Fishing);
			// Levels 1 to 4 need 2, 3, 4 and 5 catches: the fourteenth reaches level 5.
			for (int i = 1; i <= 14; i++)
			{
				Land(g);
				string s = g.Do("click SellButton", "wait 1");
				// The counter starts over at each level: one catch shows 1/2, and the second catch
				// moves to level 2 with 0/3.
				if (i == 1)
					Assert.Contains("FishesCount \"1/2\"", s);
				if (i == 2)
				{
					Assert.Contains("LevelText \"LEVEL 2\"", s);
					Assert.Contains("FishesCount \"0/3\"", s);
				}
				if (i == 13)
				{
					Assert.Contains("FishesCount \"4/5\"", s);
					Assert.Equal(1, PlayerPrefs.GetInt("UnlockedEnvironment"));
				}
				if (i == 14)
				{
					Assert.Contains("NEW FISHING SPOT UNLOCKED", s);
					Assert.Equal(5, PlayerPrefs.GetInt("LevelNo"));
					Assert.Equal(2, PlayerPrefs.GetInt("UnlockedEnvironment"));
				}
			}
			// After the loop, leaving the screen must hide the unlock notice and bring back the
			// left-hand gameplay screen.
			string tBack = g.Do("click BackButton");
			Assert.DoesNotContain("NEW FISHING SPOT UNLOCKED", tBack);
			Assert.Contains("GamePlayLeftScreen", tBack);
		}
	}

	[Fact]
	public void TreasureSaysBetterLuckAndCannotBeSaved()
	{
		using (Game g = new Game())
		{
			g.Do(Expert);
			// With this seed the cast's roll gives a treasure.
			Random.seed = 0;
			string s = Land(g);
			Assert.Contains("FishWeight \"BETTER LUCK NEXT TIME\"", s);
			Assert.DoesNotContain("SaveButton", s);
			Assert.DoesNotContain("SAVE TO AQUARIUM", s);
			Assert.Contains("SellButton", s);
		}
	}

	/// <summary>
	/// "wait 0" rounds to zero frames, so the first row does nothing at the bite. The second row
	/// clicks instead of holding.
	/// </summary>
	[Theory]
	[InlineData(false, 0, "wait 0", "IF YOU DON'T PRESS HOOK", "FishEscaped")]
	[InlineData(true, 0, "click Water", "IF THE LINE IS TOO LOW !", "FishEscaped")]
	// The strongest fish, held on without a break, drives the gauge past HIGH to the snap.
	[InlineData(true, 15, "press Water", "THE LINE CAN BREAK \\nIF THE GAUGE IS TOO HIGH !", "LineSnapped")]
	public void EscapeShowsWhyTheFishGotAway(bool pExpert, int pEnv, string pAtBite, string pReason, string pImage)
	{
		using (Game g = new Game())
		{
			// Unlocking 16 environments makes Env15, the last one, reachable through At.
			PlayerPrefs.SetInt("UnlockedEnvironment", 16);
			g.Do(At(pExpert ? Expert : Fishing, pEnv));
			// pAtBite comes after the 2-second wait, when the bite is due. The 150 frames that
			// follow give the escape time to show.
			string s = g.Do("click Water", "wait 2", pAtBite, "wait 5");
			Assert.Contains("FishEscapedScreen", s);
			Assert.Contains(pReason, s);
			// Show prints displays on the same line as the object's name, so this requires the
			// image on EscapedPopup itself.
			Assert.Contains("EscapedPopup image:" + pImage, s);
			Assert.DoesNotContain("FishCaughtScreen", s);
		}
	}

	[Theory]
	[InlineData("CashButton", 50, true)]
	[InlineData("AddsButton", 0, true)]
	[InlineData("Close", 0, true)]
	[InlineData("RestartButton", 0, false)]
	public void EscapedScreenButtonsPayCashOrCastAgainButARefusedVideoDoesNothing(string pButton, int pCash, bool pCastsAgain)
	{
		using (Game g = new Game())
		{
			g.Do(Fishing);
			g.Do("click Water", "wait 5");
			string s = g.Do("click " + pButton, "wait 1");
			Assert.Equal(pCash, PlayerPrefs.GetInt("TotalCash"));
			// The single cast leaves 19, and none of these buttons spends another unit of energy.
			Assert.Equal(19, PlayerPrefs.GetInt("EnergyCount"));
			Assert.Equal(!pCastsAgain, s.Contains("FishEscapedScreen"));
			// Only buttons that cast again leave the water ready, so a new cast reaches the bite
			// hint.
			Assert.Equal(pCastsAgain, g.Do("click Water", "wait 2").Contains("HookHint"));
		}
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void LastEnergySpentLeadsToTheEnergyScreenAfterTheEscapeOrTheCatch(bool pLand)
	{
		using (Game g = new Game())
		{
			// The count is read at start; the refill notice makes the game read the saved one again.
			PlayerPrefs.SetInt("EnergyCount", 1);
			g.Do("send GameManager EnergyRefilled");
			g.Do(Fishing);
			if (pLand)
				Land(g);
			else
				g.Do("click Water", "wait 5");
			// The button differs because a landed fish shows the catch screen and an escape shows
			// the escaped screen.
			string s = g.Do(pLand ? "click SellButton" : "click Close", "wait 1");
			Assert.Equal(0, PlayerPrefs.GetInt("EnergyCount"));
			Assert.Contains("OUT OF ENERGY", s);
			Assert.DoesNotContain("LevelBar", s);
			// The water stays in sight but takes no cast.
			Assert.DoesNotContain("HookHint", g.Do("click Water", "wait 3"));
			Assert.Contains("PlayButton", g.Do("click BackButton"));
		}
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void ReelingWithTheGaugeLowWarnsAndTheTutorialExplains(bool pExpert)
	{
		using (Game g = new Game())
		{
			g.Do(pExpert ? Expert : Fishing);
			// "wait 0.2" is 6 frames with the button held.
			string s = g.Do("click Water", "wait 2", "press Water", "wait 0.2");
			Assert.Contains("GaugeText \"LOW\"", s);
			Assert.Equal(!pExpert, s.Contains("ReleaseText \"HOLD TO INCREASE LINE STRENGTH\""));
			Assert.Equal(!pExpert, s.Contains("LineLowInfo(Clone)"));
			// Held on, the gauge leaves the low mark and the pop-up goes.
			s = g.Do("wait 2.5");
			Assert.DoesNotContain("GaugeText", s);
			Assert.DoesNotContain("LineLowInfo", s);
		}
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void ReelingAStrongFishWarnsHighAndShortSpellsLandIt(bool pExpert)
	{
		using (Game g = new Game())
		{
			PlayerPrefs.SetInt("UnlockedEnvironment", 16);
			// With the fixed seed the last environment's very rare fish bites, the strongest of all.
			g.Do(At(pExpert ? Expert : Fishing, 15));
			// "wait 1.9" is 57 frames held on the strongest fish.
			string s = g.Do("click Water", "wait 2", "press Water", "wait 1.9");
			Assert.Contains("GaugeText \"HIGH\"", s);
			Assert.Equal(!pExpert, s.Contains("ReleaseText \"RELEASE THE FINGER TO EASE LINE STRENGTH\""));
			Assert.Equal(!pExpert, s.Contains("LineHighInfo(Clone)"));
			// Let go a moment and the gauge falls back; held in short spells, the line holds.
			Assert.DoesNotContain("GaugeText", g.Do("release", "wait 0.3"));
			// At most four spells are run, stopping once the catch screen appears. Each spell is
			// 24 frames held, one release frame and three more.
			for (int i = 0; i < 4 && !s.Contains("FishCaughtScreen"); i++)
			{
				s = g.Do("press Water", "wait 0.8", "release", "wait 0.1");
			}
			Assert.Contains("FishName \"Coelacanth\"", s);
			Assert.Contains("VeryRareFrame", s);
		}
	}

	[Fact]
	public void PauseHoldsTheBiteResumeGoesOnAndHomeLeavesFishing()
	{
		using (Game g = new Game())
		{
			g.Do(Fishing);
			// The pause comes one second into the wait, before the bite is due.
			string s = g.Do("click Water", "wait 1", "click PauseButton");
			Assert.Contains("ResumeButton", s);
			Assert.Contains("HomeButton", s);
			Assert.DoesNotContain("GamePlayLeftScreen", s);
			s = g.Do("wait 5", "click ResumeButton");
			Assert.Contains("PauseButton", s);
			Assert.DoesNotContain("HookHint", s);
			// The fish waits for the bite, and a second pause holds it as long again.
			Assert.Equal(Fish.eFishLiveSate.Live, EventHandler._instances._fishScript._FishLiveState);
			// 1 s before the first pause plus 0.3 s here is 1.3 s of unpaused time, so there is
			// still no bite.
			Assert.DoesNotContain("HookHint", g.Do("wait 0.3", "click PauseButton", "wait 2", "click ResumeButton"));
			// With these 1.2 s the fish has 2.5 s of unpaused time in all, and the hint now shows.
			Assert.Contains("HookHint", g.Do("wait 1.2"));
			// Both ways home are tried, and fishing is entered again after each one for the next
			// try.
			foreach (string tHome in new[] { "click HomeButton", "key escape" })
			{
				s = g.Do("click PauseButton", tHome, "wait 1");
				Assert.Contains("PlayButton", s);
				Assert.DoesNotContain("LevelBar", s);
				// This substring also catches names such as River2Water, so no water object of any
				// environment may show.
				Assert.DoesNotContain("Water", s);
				g.Do("click PlayButton", "click Env0");
			}
		}
	}

	[Fact]
	public void HowToPagesTurnBothWaysAndWrap()
	{
		using (Game g = new Game())
		{
			g.Do(Fishing);
			Assert.Contains("HowToText1 \"CAST: PRESS AND RELEASE ON THE WATER\"", g.Do("click HowToButton"));
			Assert.Contains("HowToText2 \"HOOK: PRESS WHEN THE FISH BITES\"", g.Do("click RightArrow"));
			// Going left twice from page 2 passes page 1 and wraps to page 3.
			string s = g.Do("click LeftArrow", "click LeftArrow");
			Assert.Contains("HowToText3", s);
			Assert.DoesNotContain("HowToText1", s);
			Assert.Contains("HowToText1", g.Do("click RightArrow"));
			s = g.Do("click Close");
			Assert.Contains("GamePlayLeftScreen", s);
			Assert.DoesNotContain("HowToText", s);
		}
	}

	[Fact]
	public void ObjectiveMetPaysFiftyCoinsOnce()
	{
		using (Game g = new Game())
		{
			g.Do(Fishing);
			// "wait 0.1" gives the objective screen three frames to fill in.
			string s = g.Do("click ObjectiveButton", "wait 0.1");
			Assert.Contains("Objective1 \"CATCH 1 CRAPPIE\"", s);
			Assert.DoesNotContain("ClaimButton", s);
			g.Do("click Back");
			Land(g);
			g.Do("click SellButton", "wait 1");
			s = g.Do("click ObjectiveButton", "wait 0.1");
			Assert.Contains("ClaimButton1", s);
			Assert.DoesNotContain("ClaimButton2", s);
			s = g.Do("click ClaimButton1");
			Assert.Contains("Completed1", s);
			Assert.DoesNotContain("ClaimButton1", s);
			// Each character stands for one of the pond's objectives. Only the first is claimed
			// here.
			Assert.Equal("100", PlayerPrefs.GetString("pondQuestStatus"));
			// The 25 coins from the sale plus the 50-coin reward make 75.
			Assert.Contains("CoinsText \"75\"", g.Do("click Back"));
			s = g.Do("click ObjectiveButton", "wait 0.1");
			Assert.Contains("Completed1", s);
			Assert.DoesNotContain("ClaimButton1", s);
			Assert.Equal(75, PlayerPrefs.GetInt("TotalCoins"));
		}
	}

	[Theory]
	[InlineData("Rod")]
	[InlineData("Reel")]
	[InlineData("Thread")]
	[InlineData("Lure")]
	[InlineData("Store")]
	public void GearButtonsOpenTheStoreAndItsBackReturnsToFishing(string pButton)
	{
		using (Game g = new Game())
		{
			g.Do(Fishing);
			// Each gear button is a separate row with its own fresh Game.
			string s = g.Do("click " + pButton, "wait 0.5");
			Assert.Contains("StoreScreen", s);
			Assert.DoesNotContain("LevelBar", s);
			Assert.DoesNotContain("GamePlayLeftScreen", s);
			s = g.Do("click BackButton", "wait 0.5");
			Assert.DoesNotContain("StoreScreen", s);
			Assert.Contains("GamePlayLeftScreen", s);
			Assert.Contains("LevelBar", s);
			Assert.Contains("HookHint", g.Do("click Water", "wait 2"));
		}
	}
}
