/*
 * Tests of the rules under the menus, which reach the game's singletons (LevelEditor, GameManager,
 * UiManager and others) to change data or call methods directly, then read fields or PlayerPrefs,
 * and use the Game session's Do where a flow has to be played. Data gives an environment's first
 * ObjectData. Casts rolls CurrentData over and over and records the tier each cast took, and Seen
 * reduces such a run to a sorted distinct list, so a random run can be compared as one string.
 * HookAndHold sets fixed strengths on the pond data and starts a press just after the bite,
 * returning the reel for the strength and gauge tests, which then step frames through Player.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using Tier = ObjectData.efishCatchingStatus;

/// <summary>The rules under the jobs: tier roll, treasure cap, strength and line, tanks, quests.</summary>
public class RuleTests
{
	static ObjectData Data(int pEnv)
	{
		// An environment's data is the first object entry of its level generator.
		return LevelEditor._insatnce._levelGen[pEnv]._object[0];
	}

	/// <summary>Casts pCount times through CurrentData; a cast that took no throw reads None.</summary>
	static List<Tier> Casts(int pEnv, int pCount)
	{
		LevelEditor tEditor = LevelEditor._insatnce;
		List<Tier> tTiers = new List<Tier>();
		for (int i = 0; i < pCount; i++)
		{
			// A cast counts as taken only when CurrentData lowers _NoOfThrows. The tier is reset
			// to None first, so a tier left over from the cast before is never read.
			int tThrows = tEditor._NoOfThrows;
			Data(pEnv)._fishCatchChance = Tier.None;
			tEditor.CurrentData(pEnv, 0);
			tTiers.Add(tEditor._NoOfThrows < tThrows ? Data(pEnv)._fishCatchChance : Tier.None);
		}
		return tTiers;
	}

	static string Seen(List<Tier> pTiers)
	{
		// The distinct tiers are sorted by enum value, which puts None first, Common (1) before
		// VeryCommon (2), and Rare (4) before VeryRare (5).
		return string.Join(" ", pTiers.Distinct().OrderBy(t => t));
	}

	[Theory]
	[InlineData(0, "Common VeryCommon")]
	[InlineData(1, "Common VeryCommon Rare")]
	[InlineData(12, "Common VeryCommon Rare VeryRare")]
	[InlineData(13, "Rare VeryRare")]
	[InlineData(14, "Common Rare VeryRare")]
	[InlineData(15, "Rare VeryRare")]
	public void TierRollDependsOnTheEnvironment(int pEnv, string pTiers)
	{
		using (Game g = new Game())
		{
			// Each row lists the tiers that 150 casts are expected to show in that environment,
			// and no others.
			Assert.Equal(pTiers, Seen(Casts(pEnv, 150)));
		}
	}

	[Fact]
	public void EmptyTierFallsBackAndANullPickAbortsTheCast()
	{
		using (Game g = new Game())
		{
			ObjectData d = Data(2);
			GameObject[] tRare = d._rareObject;
			d._rareObject = d._veryRareObject = new GameObject[0];
			// Of 200 casts, 8 rolls in 10 expected on very common make about 160, which is checked
			// within 140 to 180.
			List<Tier> tTiers = Casts(2, 200);
			Assert.Equal("Common VeryCommon", Seen(tTiers));
			// Rolls of the empty tiers go to the first tier that has fish: very common, 6 + 2 rolls of 10.
			Assert.InRange(tTiers.Count(t => t == Tier.VeryCommon), 140, 180);
			// With very common empty as well, every roll lands on common.
			d._verycommonObject = new GameObject[0];
			Assert.Equal("Common", Seen(Casts(2, 50)));
			// Very common slots that are null: those rolls end the cast with no throw and no energy.
			d._verycommonObject = new GameObject[2];
			// Energy is topped up to 100 so that the casts that spent energy can be counted from
			// the saved total.
			DataHandler.EnergyCount = 100;
			EnergySystemHandler.Instance.EnergyRefilled();
			tTiers = Casts(2, 40);
			Assert.Equal("None Common", Seen(tTiers));
			// The saved energy drops by exactly the number of common casts.
			Assert.Equal(100 - tTiers.Count(t => t == Tier.Common), PlayerPrefs.GetInt("EnergyCount"));
			// Only the rare tier left: every roll takes the rare fish with its own stats.
			d._verycommonObject = d._commonObject = new GameObject[0];
			d._rareObject = tRare;
			for (int i = 0; i < 10; i++)
			{
				Assert.Equal(Tier.Rare, Casts(2, 1)[0]);
				Assert.Equal(d._rarefishName[0], LevelEditor._insatnce._currentFishName);
			}
		}
	}

	[Fact]
	public void EachTierTakesItsStatsFromItsOwnArrays()
	{
		using (Game g = new Game())
		{
			ObjectData d = Data(2);
			// Each tier gets its own moving and shaking speeds, so the values read back show which
			// arrays a cast used.
			d._verycommonfishMovingSpeed = new[] { 1.1f, 1.1f };
			d._verycommfishShakingSpeed = new[] { 5.1f, 5.1f };
			d._commonfishMovingSpeed = new[] { 1.2f, 1.2f };
			d._commonfishShakingSpeed = new[] { 5.2f, 5.2f };
			d._rarefishMovingSpeed = new[] { 1.3f };
			d._rarefishShakingSpeed = new[] { 5.3f };
			d._veryRarefishMovingSpeed = new[] { 1.4f };
			d._veryRarefishShakingSpeed = new[] { 5.4f };
			Dictionary<Tier, string[]> tNames = new Dictionary<Tier, string[]> {
				{ Tier.VeryCommon, d._verycommfishName }, { Tier.Common, d._commfishName },
				{ Tier.Rare, d._rarefishName }, { Tier.VeryRare, d._veryRarefishName } };
			// Indexed by tier: Common 1, VeryCommon 2, Rare 4, VeryRare 5.
			float[] tMoving = { 0, 1.2f, 1.1f, 0, 1.3f, 1.4f };
			float[] tShaking = { 0, 5.2f, 5.1f, 0, 5.3f, 5.4f };
			LevelEditor e = LevelEditor._insatnce;
			List<Tier> tTiers = new List<Tier>();
			for (int i = 0; i < 150; i++)
			{
				Tier t = Casts(2, 1)[0];
				tTiers.Add(t);
				// The tier's enum value indexes the expected speeds.
				Assert.Equal(tMoving[(int)t], e._fishMovingSpeed);
				Assert.Equal(tShaking[(int)t], e._fishShakedSpeed);
				Assert.Contains(e._currentFishName, tNames[t]);
			}
			Assert.Equal("Common VeryCommon Rare VeryRare", Seen(tTiers));
		}
	}

	[Fact]
	public void AtMostFourTreasuresInEachCycleOfElevenCasts()
	{
		using (Game g = new Game())
		{
			// Treasure is only rolled after the first run.
			GameManager._instances._IsFirstTime = false;
			int[] tPerCycle = new int[40];
			HashSet<string> tTreasures = new HashSet<string>();
			// 440 casts in 40 cycles of 11; cast i belongs to cycle i / 11, so cast 22 is the
			// first of cycle 2.
			for (int i = 0; i < 11 * tPerCycle.Length; i++)
			{
				LevelEditor._insatnce.CurrentData(2, 0);
				if (LevelEditor._insatnce._CatchingObjectType == LevelEditor.eCatchingObjectType.TreasureObject)
				{
					tPerCycle[i / 11]++;
					tTreasures.Add(LevelEditor._insatnce._currentFishName);
				}
			}
			// No cycle goes past 4, more than five cycles reach 4, and every treasure name turns
			// up.
			Assert.Equal(4, tPerCycle.Max());
			Assert.Equal(Data(2)._TreasureObjectName.Length, tTreasures.Count);
			Assert.True(tPerCycle.Count(n => n == 4) > 5);
		}
	}

	[Theory]
	[InlineData(12, false, true)]
	[InlineData(13, false, false)]
	[InlineData(14, false, false)]
	[InlineData(2, true, false)]
	public void TreasureOnlyBelowEnvironmentThirteenAfterTheFirstRun(int pEnv, bool pFirstTime, bool pTreasure)
	{
		using (Game g = new Game())
		{
			// Environments 12, 13 and 14 are rolled after the first run, and environment 2 during
			// it; only environment 12 is expected to give treasure.
			GameManager._instances._IsFirstTime = pFirstTime;
			bool tAny = false;
			for (int i = 0; i < 40; i++)
			{
				LevelEditor._insatnce.CurrentData(pEnv, 0);
				tAny |= LevelEditor._insatnce._CatchingObjectType == LevelEditor.eCatchingObjectType.TreasureObject;
			}
			Assert.Equal(pTreasure, tAny);
		}
	}

	/// <summary>Fishes the pond with every catch at strength pStrength and holds a press from just after the bite.</summary>
	static Reel HookAndHold(Game g, bool pFirstTime, float pStrength)
	{
		GameManager._instances._IsFirstTime = pFirstTime;
		ObjectData d = Data(0);
		// The very common and common pond fish and all four treasure entries get the same
		// strength, so whatever bites pulls with pStrength; the press comes 2.3 seconds after the
		// tap on the water.
		d._verycommstrengthPower = d._commonstrengthPower = new[] { pStrength, pStrength };
		d._TreasurestrengthPower = new[] { pStrength, pStrength, pStrength, pStrength };
		g.Do("click PlayButton", "click Env0", "click Water", "wait 2.3", "press Water");
		return GameManager._instances._ReelHandler;
	}

	[Theory]
	[InlineData(0, 10f)]
	[InlineData(3, 10f)]
	[InlineData(0, 30f)]
	public void HeldReelDrainsTheStrengthBarByFishAndReelStrength(int pReel, float pStrength)
	{
		using (Game g = new Game())
		{
			PlayerPrefs.SetInt("ReelsEqipedIndex", pReel);
			// UpdateReel is called after the saved index changes, before the cast starts.
			GameManager._instances._ReelDataHandler.UpdateReel();
			Transform tBar = HookAndHold(g, false, pStrength)._fishStrengthScallingBar;
			Player.Wait(0.1f);
			// The bar width is read 0.1 seconds into the hold and again 0.5 seconds later.
			float tFull = tBar.localScale.x;
			Player.Wait(0.5f);
			// The drain per second is fish strength / 50 + reel strength / 4. With strength 10 and
			// a reel strength s, half a second takes (0.2 + s / 4) × 0.5 off the bar, checked to
			// two decimals.
			float tRate = pStrength / 50 + GameManager._instances._ReelDataHandler._ReelStrengths[pReel] / 4;
			Assert.Equal(tFull - tRate * 0.5f, tBar.localScale.x, 2);
			// Let go, the bar drains no more.
			g.Do("release");
			float tHeld = tBar.localScale.x;
			Player.Wait(0.3f);
			// After the release the bar may refill, but it must not shrink.
			Assert.True(tBar.localScale.x >= tHeld);
		}
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void FishGivesInBelowATenthOfTheBarAndIsLandedOnlyWhileHeld(bool pKeepHolding)
	{
		using (Game g = new Game())
		{
			Reel r = HookAndHold(g, false, 2f);
			// tLast keeps the bar width from the last frame on which the fish was still live;
			// Time.time < 10 caps the loop.
			float tLast = 2;
			while (r._FishScript._FishLiveState == Fish.eFishLiveSate.Live && Time.time < 10)
			{
				tLast = r._fishStrengthScallingBar.localScale.x;
				Player.Frame();
			}
			// Drain 2/50 + 4/4 per second: it gives in on the first frame that takes the bar below 0.1.
			Assert.InRange(tLast, 0.1f, 0.1f + 1.04f / 30 + 0.005f);
			if (pKeepHolding)
			{
				Assert.Contains("FishCaughtScreen", g.Do("wait 5"));
			}
			else
			{
				g.Do("release");
				// Once released, the fish stays live, no catch screen shows, and a second later
				// the bar has refilled past half.
				Assert.Equal(Fish.eFishLiveSate.Live, r._FishScript._FishLiveState);
				Assert.DoesNotContain("FishCaughtScreen", g.Do("wait 1"));
				Assert.True(r._fishStrengthScallingBar.localScale.x > 0.5f);
				// Held again, the revived fish swims its waypoints once more.
				g.Do("press Water");
				Assert.Same(r._currentwayPoint[0], r._currentPoint);
			}
		}
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void LineSnapsNearTheTopOfTheGaugeExceptInTheTutorial(bool pFirstTime)
	{
		using (Game g = new Game())
		{
			Reel r = HookAndHold(g, pFirstTime, 20f);
			float tNeedle = r._LinemovingPos.position.x;
			// tHigh stays NaN until the gauge text first reads HIGH, then keeps the needle x from
			// that frame.
			float tHigh = float.NaN;
			while (!EventHandler._instances._IsFishEscaped && Time.time < 10)
			{
				// tNeedle ends as the needle x read before the last frame ran, the frame on which
				// the fish escaped.
				tNeedle = r._LinemovingPos.position.x;
				Player.Frame();
				if (float.IsNaN(tHigh) && Player.Show().Contains("GaugeText \"HIGH\""))
				{
					tHigh = r._LinemovingPos.position.x;
				}
			}
			// The needle moves 20 * 0.08 / 30 a frame: HIGH from 1.8, the snap from 2.5 (the end is 2.6);
			// the tutorial holds it 0.75 short of the end, just past HIGH.
			Assert.InRange(tHigh, 1.8f, 1.86f);
			// Each range is one frame step wide, 20 × 0.08 / 30 ≈ 0.053; the tutorial's stop is
			// 2.6 - 0.75 = 1.85.
			if (pFirstTime)
			{
				Assert.InRange(tNeedle, 1.85f, 1.91f);
				Assert.DoesNotContain("FishEscapedScreen", g.Do("wait 1"));
			}
			else
			{
				Assert.InRange(tNeedle, 2.5f, 2.56f);
				// The escape notice gives the broken line as the reason, with a literal backslash
				// n in the shown text.
				Assert.Contains("THE LINE CAN BREAK \\nIF THE GAUGE IS TOO HIGH !", g.Do("wait 1"));
			}
		}
	}

	[Theory]
	[InlineData("1.5", "IF YOU DON'T PRESS HOOK")]
	[InlineData("0.5", "IF THE LINE IS TOO LOW !")]
	public void TheCatchSetsTheHookWindowAndALetGoFishRunsOff(string pPressAfterBite, string pReason)
	{
		using (Game g = new Game())
		{
			GameManager._instances._IsFirstTime = false;
			ObjectData d = Data(0);
			// Every pond catch gets a one-second hook window. The test expects a click 1.5 seconds
			// after the bite to miss it, and a click after 0.5 seconds, not held, to let the line
			// go too low.
			d._veryCommHookTimeLimit = d._commHookTimeLimit = new[] { 1f, 1f };
			d._TreasureHookTimeLimit = new[] { 1f, 1f, 1f, 1f };
			g.Do("click PlayButton", "click Env0", "click Water", "wait 2", "wait " + pPressAfterBite, "click Water");
			Assert.Contains(pReason, g.Do("wait 7"));
		}
	}

	[Fact]
	public void ExtraSlotsAndUnlockedTanksSetTheCapacityAndFishOverflowIntoTheNextTank()
	{
		using (Game g = new Game())
		{
			// 1000 coins cover both the slots and a tank.
			ScoresManager._instance.UpdateCoins(1000);
			// Of the 9 crappie, 7 fill tank 1 once its slots are bought, and the other 2 go to
			// tank 2.
			PlayerPrefs.SetInt("CFCrappie", 9);
			string s = g.Do("click AquariumButton", "wait 1", "click AddSlotButton1", "wait 1", "click BuyButton", "wait 1");
			// Tank 1 holds 5 + 2 extra slots; a tank's slots are bought once.
			Assert.Equal("200", PlayerPrefs.GetString("SlotsStatus"));
			// Contains matches the exact indentation of the shown text, which ties each count to
			// its view button.
			Assert.Contains("ViewButton1 [button]\n      CurrentFishes \"7 /\"\n      TotalFishes \"7\"", s);
			Assert.DoesNotContain("AddSlotButton1", s);
			s = g.Do("click TankUnlockButton2", "wait 1", "click BuyButton", "wait 1");
			Assert.Equal(2, PlayerPrefs.GetInt("UnlockedTanks"));
			Assert.Contains("ViewButton2 [button]\n      CurrentFishes \"2 /\"\n      TotalFishes \"10\"", s);
			// The new tank offers its own slots, and its unlock button is gone.
			Assert.Contains("AddSlotButton2", s);
			Assert.DoesNotContain("TankUnlockButton2", s);
		}
	}

	[Theory]
	[InlineData("AddSlotButton1")]
	[InlineData("TankUnlockButton2")]
	public void TooFewCoinsBuyNoSlotsAndNoTank(string pButton)
	{
		using (Game g = new Game())
		{
			ScoresManager._instance.UpdateCoins(50);
			// 50 coins are short for both buys: a notice shows, and the coins, the tank count and
			// the slot status keep their starting values.
			Assert.Contains("NOT ENOUGH COINS", g.Do("click AquariumButton", "wait 1", "click " + pButton, "wait 1", "click BuyButton", "wait 1"));
			Assert.Equal("000", PlayerPrefs.GetString("SlotsStatus"));
			Assert.Equal(1, PlayerPrefs.GetInt("UnlockedTanks"));
			Assert.Equal(50, PlayerPrefs.GetInt("TotalCoins"));
		}
	}

	[Theory]
	[InlineData(0, 1)]
	[InlineData(2, 8)]
	public void SavingIntoAFullAquariumKeepsTheFishOut(int pEach, int pAfter)
	{
		using (Game g = new Game())
		{
			ObjectData d = Data(0);
			// The keys are CF plus the name of each very common and common pond fish.
			string[] tKeys = d._verycommfishName.Concat(d._commfishName).Select(n => "CF" + n).ToArray();
			foreach (string tKey in tKeys)
			{
				PlayerPrefs.SetInt(tKey, pEach);
			}
			// The first tank holds 5: the saved fish are counted at the save.
			Assert.Contains("FishCaughtScreen", g.Do("click PlayButton", "click Env0", "click Water", "wait 2", "press Water", "wait 5", "release"));
			g.Do("click SaveButton", "wait 1");
			// With 0 of each, the caught fish is saved and the sum becomes 1. With 2 of each, the
			// eight saved fish are already past the first tank's 5, so the sum stays 8.
			Assert.Equal(pAfter, tKeys.Sum(k => PlayerPrefs.GetInt(k)));
		}
	}

	[Theory]
	[InlineData(0, "pondQuestStatus")]
	[InlineData(1, "River1QuestStatus")]
	[InlineData(2, "River2QuestStatus")]
	[InlineData(3, "River3QuestStatus")]
	[InlineData(4, "Ocean1QuestStatus")]
	[InlineData(5, "Ocean2QuestStatus")]
	[InlineData(6, "Ocean3QuestStatus")]
	[InlineData(7, "Lake1QuestStatus")]
	[InlineData(8, "Lake2QuestStatus")]
	[InlineData(9, "Lake3QuestStatus")]
	[InlineData(10, "Trophical1QuestStatus")]
	[InlineData(11, "Trophical2QuestStatus")]
	[InlineData(12, "Trophical3QuestStatus")]
	[InlineData(13, "Underground1QuestStatus")]
	[InlineData(14, "Underground2QuestStatus")]
	[InlineData(15, "Underground3QuestStatus")]
	public void MetQuestIsClaimedOnceInItsEnvironmentsStatusString(int pEnv, string pKey)
	{
		using (Game g = new Game())
		{
			// Objectives 1 and 2 want 1 and 2 fish and are met; objective 3 wants 3 and is not.
			QuestsInfo q = GameManager._instances._QuestDataHandler._EnvType[pEnv]._QuestInfo;
			// All 16 environments are unlocked, so any Env button opens.
			PlayerPrefs.SetInt("UnlockedEnvironment", 16);
			PlayerPrefs.SetInt(q._ObjectNames[0], 1);
			PlayerPrefs.SetInt(q._ObjectNames[1], 2);
			string s = g.Do("click PlayButton", "click Env" + pEnv, "click ObjectiveButton", "wait 0.1");
			Assert.Contains("ClaimButton1", s);
			Assert.Contains("ClaimButton2", s);
			Assert.DoesNotContain("ClaimButton3", s);
			Assert.DoesNotContain("Completed", s);
			s = g.Do("click ClaimButton2", "click Back", "click ObjectiveButton", "wait 0.1");
			// Claiming objective 2 pays 100 coins and sets the middle character of that
			// environment's status string.
			Assert.Equal("010", PlayerPrefs.GetString(pKey));
			Assert.Equal(100, PlayerPrefs.GetInt("TotalCoins"));
			Assert.Contains("Completed2", s);
			Assert.DoesNotContain("ClaimButton2", s);
			Assert.Contains("ClaimButton1", s);
			// The status string of another environment is left at 000.
			Assert.Equal("000", PlayerPrefs.GetString(pEnv == 0 ? "River1QuestStatus" : "pondQuestStatus"));
			// Half the objectives claimed counts an achievement outside the pond, all of them one
			// more everywhere, each once however often the screen opens again.
			PlayerPrefs.SetInt(q._ObjectNames[2], 3);
			g.Do("click Back", "click ObjectiveButton", "wait 0.1", "click ClaimButton1", "click ClaimButton3");
			// The screen is opened twice more, so an achievement counted twice would show.
			g.Do("click Back", "click ObjectiveButton", "wait 0.1", "click Back", "click ObjectiveButton", "wait 0.1");
			// This gives 1 in the pond and 2 elsewhere.
			Assert.Equal(pEnv == 0 ? 1 : 2, PlayerPrefs.GetInt("TotalNoOfAchievements"));
		}
	}
}
