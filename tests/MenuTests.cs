/*
 * Tests that drive the menus through a Game session, whose Do method takes command strings (click,
 * press, drag, release, wait, key, send) and returns the shown objects as indented text, one
 * object per line with its image, texture, text or button tag. Line checks for one whole trimmed
 * line in that text. Part narrows the text to one object and its children, so a check cannot match
 * a line with the same text under another object. AddFish builds send commands that fill the tank.
 * Each test opens its own Game in a using block, sets up coins or PlayerPrefs, plays the menus,
 * then checks both the shown text and the saved PlayerPrefs.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The menu side: environment sub menu, settings, aquarium, my gear, store and their widgets.</summary>
public class MenuTests
{
	/// <summary>
	/// True when any line of the shown text, trimmed of its surrounding whitespace, equals pLine
	/// exactly; a line that only contains pLine does not count.
	/// </summary>
	static bool Line(string pShow, string pLine)
	{
		return pShow.Split('\n').Any(l => l.Trim() == pLine);
	}

	// The object's line and the lines indented below it.
	static string Part(string pShow, string pName)
	{
		string[] tLines = pShow.Split('\n');
		// The object is the first line whose text after the indent is the name alone or the name
		// followed by a space, so "Fish0" matches "Fish0 [button]" but not "Fish01".
		int i = System.Array.FindIndex(tLines, l => l.TrimStart() == pName || l.TrimStart().StartsWith(pName + " "));
		// A missing object gives an empty string, which the gear test compares with "" to prove a
		// row is absent.
		if (i < 0)
			return "";
		// The depth is the count of leading whitespace characters. j walks past every following
		// line indented deeper and stops at the first line at the same depth or shallower: for a
		// line at depth 4, children at 6 are kept and the next line at 4 ends the part.
		int tDepth = tLines[i].Length - tLines[i].TrimStart().Length, j = i + 1;
		while (j < tLines.Length && tLines[j].Length - tLines[j].TrimStart().Length > tDepth)
			j++;
		// Joins lines i to j - 1, the object's own line first.
		return string.Join("\n", tLines, i, j - i);
	}

	static string[] AddFish(params string[] pNames)
	{
		// Each name becomes one command that sends AddFishToTank to UiManager; the array is passed
		// straight to Do as its params.
		return pNames.Select(n => "send UiManager AddFishToTank " + n).ToArray();
	}

	[Fact]
	public void SubMenuButtonsOpenTheirScreensAndBackReturnsToTheSelection()
	{
		using (Game g = new Game())
		{
			g.Do("click PlayButton");
			// Each row pairs a sub menu button with the screen it opens.
			string[,] tScreens = { { "SettingsButton", "SettingsScreen" }, { "HabitatButton", "HabitatScreen" }, { "ShopButton", "StoreScreen" }, { "CollectionButton", "CollectionScreen" } };
			for (int i = 0; i < tScreens.GetLength(0); i++)
			{
				string s = g.Do("click " + tScreens[i, 0], "wait 1");
				Assert.True(Line(s, tScreens[i, 1]), tScreens[i, 0]);
				// While a screen is open the sub menu is gone from the shown text; BackButton
				// brings back both the selection and a new clone of the sub menu.
				Assert.DoesNotContain("EnvironmentSubMenu", s);
				s = g.Do("click BackButton", "wait 1");
				Assert.True(Line(s, "EnvironmentSelection"), tScreens[i, 1]);
				Assert.True(Line(s, "EnvironmentSubMenu(Clone)"));
			}
			// From the selection, Back leads to the main screen and leaves neither the sub menu
			// nor the page markers shown.
			string tMain = g.Do("click Back", "wait 1");
			Assert.True(Line(tMain, "MainScreen"));
			Assert.DoesNotContain("EnvironmentSubMenu", tMain);
			Assert.DoesNotContain("PageMarkers", tMain);
		}
	}

	[Fact]
	public void SwipingTheSelectionMovesThePageMarker()
	{
		using (Game g = new Game())
		{
			Assert.True(Line(g.Do("click PlayButton"), "Page1 image:Page1"));
			// A drag of -300 from an environment tile turns to page 2, and 300 turns back to page
			// 1.
			string s = g.Do("press Env5", "drag -300", "release", "wait 2");
			Assert.True(Line(s, "Page2 image:Page2"));
			Assert.False(Line(s, "Page1 image:Page1"));
			Assert.True(Line(s, "EnvironmentSelection"));
			Assert.True(Line(g.Do("press Env5", "drag 300", "release", "wait 2"), "Page1 image:Page1"));
			// A drag shorter than the page threshold snaps back to the same page, in a few seconds.
			Assert.True(Line(g.Do("press Env5", "drag -50", "release"), "Page1 image:Page1"));
			// After six seconds the snap back has settled, with the selection exactly at x 0.
			g.Do("wait 6");
			Assert.Equal(0f, GameObject.Find("EnvironmentSelection").transform.position.x);
		}
	}

	[Fact]
	public void SettingsTogglesSaveTheirPrefsAndSwapTheImages()
	{
		using (Game g = new Game())
		{
			// Both toggles start on. A click turns each off and stores 1 in its pref.
			string s = g.Do("click SettingsButton", "wait 1");
			Assert.True(Line(s, "TutorialButton image:On [button]"));
			Assert.True(Line(s, "PushNotificationButton image:On [button]"));
			s = g.Do("click TutorialButton", "click PushNotificationButton");
			Assert.True(Line(s, "TutorialButton image:Off [button]"));
			Assert.True(Line(s, "PushNotificationButton image:Off [button]"));
			Assert.Equal(1, PlayerPrefs.GetInt("TutorialStatus"));
			Assert.Equal(1, PlayerPrefs.GetInt("PushNotification"));
			// Turning the tutorial back on stores 0 and also sets TargetTutorialCount to 1.
			s = g.Do("click TutorialButton");
			Assert.True(Line(s, "TutorialButton image:On [button]"));
			Assert.Equal(0, PlayerPrefs.GetInt("TutorialStatus"));
			Assert.Equal(1, PlayerPrefs.GetInt("TargetTutorialCount"));
			// Escape leaves the settings for the main screen.
			Assert.True(Line(g.Do("key escape", "wait 1"), "MainScreen"));
		}
	}

	[Theory]
	[InlineData(-200, 0.6046875f)]
	// Points past the bar's end are ignored: the knob keeps the last point inside it.
	[InlineData(-500, 0.409375f)]
	public void DraggingTheSliderKnobSavesTheVolume(int pDrag, float pVolume)
	{
		using (Game g = new Game())
		{
			g.Do("click SettingsButton", "wait 1");
			// The volume starts at 0.8, and after the drag it is compared to four decimals: -200
			// gives about 0.6047 and -500 gives about 0.4094.
			Assert.Equal(0.8f, PlayerPrefs.GetFloat("MusicVolume"), 4);
			g.Do("press SliderKnob", "drag " + pDrag, "release");
			Assert.Equal(pVolume, PlayerPrefs.GetFloat("MusicVolume"), 4);
		}
	}

	[Fact]
	public void UnlockingATankChargesItsCostAndShowsEachTanksFishCount()
	{
		using (Game g = new Game())
		{
			// Twelve bluegill are saved before the aquarium opens, so the counts are spread over
			// the tanks.
			PlayerPrefs.SetInt("CFBluegill", 12);
			// 650 coins pay for tank 2 at 200, leaving 450, and later for tank 3 at 400, leaving
			// 50.
			string s = g.Do("send UiManager UpdateCoins 650", "click AquariumButton", "click TankUnlockButton2", "wait 1");
			Assert.True(Line(Part(s, "BuyTankScreen"), "Cost \"200\""));
			s = g.Do("click BuyButton", "wait 1");
			Assert.Equal(2, PlayerPrefs.GetInt("UnlockedTanks"));
			Assert.Equal(450, PlayerPrefs.GetInt("TotalCoins"));
			// The bought tank's unlock button is no longer shown with its image and button tag.
			Assert.False(Line(s, "TankUnlockButton2 image:TankUnlockButton2 [button]"));
			// Tank 1 holds its 5, the other 7 overflow into tank 2.
			Assert.True(Line(Part(s, "ViewButton1"), "CurrentFishes \"5 /\""));
			Assert.True(Line(Part(s, "ViewButton2"), "CurrentFishes \"7 /\""));
			// TotalFishes shows tank 2's capacity of 10.
			Assert.True(Line(Part(s, "ViewButton2"), "TotalFishes \"10\""));
			// With 20 fish and a third tank, the first two are full and the third holds the last 5.
			PlayerPrefs.SetInt("CFKoi", 8);
			Assert.True(Line(Part(g.Do("click TankUnlockButton3", "wait 1"), "BuyTankScreen"), "Cost \"400\""));
			s = g.Do("click BuyButton", "wait 1");
			Assert.Equal(50, PlayerPrefs.GetInt("TotalCoins"));
			Assert.True(Line(Part(s, "ViewButton2"), "CurrentFishes \"10 /\""));
			Assert.True(Line(Part(s, "ViewButton3"), "CurrentFishes \"5 /\""));
		}
	}

	[Fact]
	public void BuyingExtraSlotsRaisesTheTankCapacityAndHidesTheOffer()
	{
		using (Game g = new Game())
		{
			// One crappie is put in the tank before the aquarium is opened.
			g.Do(AddFish("Crappie"));
			// The rows show the saved counts as soon as the aquarium opens.
			Assert.True(Line(Part(g.Do("send UiManager UpdateCoins 250", "click AquariumButton"), "ViewButton1"), "CurrentFishes \"1 /\""));
			// The slot offer for tank 1 costs 100 out of the 250 coins and adds 2 slots.
			string s = g.Do("click AddSlotButton1", "wait 1");
			Assert.True(Line(Part(s, "BuyMoreSlotsScreen"), "ExtraSlots \"add 2 more Slots\""));
			Assert.True(Line(Part(s, "BuyMoreSlotsScreen"), "Cost \"100\""));
			s = g.Do("click BuyButton", "wait 1");
			// The first character of SlotsStatus goes from 0 to 2, and tank 1's capacity becomes 5
			// + 2 = 7 while its count stays 1.
			Assert.Equal("200", PlayerPrefs.GetString("SlotsStatus"));
			Assert.True(Line(Part(s, "ViewButton1"), "TotalFishes \"7\""));
			Assert.True(Line(Part(s, "ViewButton1"), "CurrentFishes \"1 /\""));
			Assert.DoesNotContain("AddSlotButton1", s);
			Assert.Equal(150, PlayerPrefs.GetInt("TotalCoins"));
			// Opened again, the capacity with the extra slots is there from the first frame.
			s = g.Do("click BackButton", "wait 1", "click AquariumButton");
			Assert.True(Line(Part(s, "ViewButton1"), "TotalFishes \"7\""));
		}
	}

	[Theory]
	[InlineData("TankUnlockButton2")]
	[InlineData("AddSlotButton1")]
	public void WithTooFewCoinsATankOrSlotBuyShowsNotEnoughCoins(string pButton)
	{
		using (Game g = new Game())
		{
			// 50 coins pay for neither the 200 tank nor the 100 slots.
			string s = g.Do("send UiManager UpdateCoins 50", "click AquariumButton", "click " + pButton, "wait 1", "click BuyButton", "wait 1");
			Assert.True(Line(s, "Message \"NOT ENOUGH COINS\""));
			// The habitat screen's Scrolling component stays enabled while the notice shows.
			Assert.True(UiManager._instance.GetComponent<HabitatScreenDataHandler>()._HabitatScreenHandler.GetComponent<Scrolling>().enabled);
			// The aquarium behind takes no clicks until the notice is closed.
			Assert.DoesNotContain("AquariumFishSelectionScreen", g.Do("click ViewButton1", "wait 1"));
			// Nothing is charged and nothing is saved: the coins, the tank count and the slot
			// status all keep their starting values.
			Assert.Equal(50, PlayerPrefs.GetInt("TotalCoins"));
			Assert.Equal(1, PlayerPrefs.GetInt("UnlockedTanks"));
			Assert.Equal("000", PlayerPrefs.GetString("SlotsStatus"));
			s = g.Do("click BackButton", "wait 1");
			Assert.DoesNotContain("NOT ENOUGH COINS", s);
			Assert.True(Line(s, "HabitatScreen"));
			// Once BackButton has closed the notice, ViewButton1 opens the fish selection again.
			Assert.Contains("AquariumFishSelectionScreen", g.Do("click ViewButton1", "wait 1"));
		}
	}

	[Fact]
	public void ACaughtFishIsListedThenSelectedDescribedAndSold()
	{
		using (Game g = new Game())
		{
			// A full cast: pick the pond, tap the water, hold for five seconds to land the fish,
			// then save it.
			g.Do("click PlayButton", "click Env0", "click Water", "wait 2", "press Water", "wait 5", "release", "click SaveButton", "wait 1");
			// Leaves the game through pause and home, then opens tank 1's fish list.
			string s = g.Do("click PauseButton", "click HomeButton", "wait 1", "click AquariumButton", "click ViewButton1", "wait 1");
			Assert.True(Line(Part(s, "Fish0"), "Name \"Crappie\""));
			Assert.True(Line(Part(s, "Fish0"), "Length \"2.5Lbs\""));
			Assert.True(Line(s, "AquariumFish(Clone) sprite:AquariumFish"));
			// A row is selected only when the release lands on it too.
			Assert.DoesNotContain("FishDescriptionScreen", g.Do("press Fish0", "drag 300", "release", "wait 1"));
			s = g.Do("press Fish0", "release", "wait 1");
			Assert.True(Line(Part(s, "FishDescriptionScreen"), "Name \"Crappie\""));
			Assert.True(Line(Part(s, "FishDescriptionScreen"), "Cost \"25\""));
			Assert.True(Line(s, "FishImage image:Crappie"));
			// Selling pays the shown cost of 25 on top of the current coins, clears the crappie
			// count, and empties both the scrolling list and the tank's fish model.
			int tCoins = PlayerPrefs.GetInt("TotalCoins");
			s = g.Do("click SellButton", "wait 1");
			Assert.Equal(tCoins + 25, PlayerPrefs.GetInt("TotalCoins"));
			Assert.Equal(0, PlayerPrefs.GetInt("CFCrappie"));
			Assert.Empty(UiManager._instance.GetComponent<HabitatScreenDataHandler>().mFishScrollingHandler._menuItems);
			Assert.DoesNotContain("Fish0", s);
			Assert.DoesNotContain("AquariumFish(Clone)", s);
		}
	}

	[Fact]
	public void SellAllPaysTheShownTotalAndEmptiesTheTank()
	{
		using (Game g = new Game())
		{
			// Two tanks are open, to check that the total is not counted once per tank.
			PlayerPrefs.SetInt("UnlockedTanks", 2);
			g.Do(AddFish("Pumpkinseed", "Crappie", "Crappie"));
			// The last row was looked at before the sale.
			g.Do("click AquariumButton", "click ViewButton1", "wait 1", "click Fish2", "wait 1", "click BackButton", "wait 1");
			string s = g.Do("click SellAllFishesButton", "wait 1");
			// Each fish at its species' price, 15 + 25 + 25, counted once however many tanks are open.
			Assert.True(Line(Part(s, "SellAllFishScreen"), "Cost \"65\""));
			// Selling all pays exactly the shown 65, clears both species' counts, and removes the
			// rows and the tank's fish model.
			s = g.Do("click SellAllButton", "wait 1");
			Assert.Equal(65, PlayerPrefs.GetInt("TotalCoins"));
			Assert.Equal(0, PlayerPrefs.GetInt("CFCrappie") + PlayerPrefs.GetInt("CFPumpkinseed"));
			Assert.DoesNotContain("Fish0", s);
			Assert.DoesNotContain("AquariumFish(Clone)", s);
			// A fish caught since is the one the first row describes.
			g.Do(AddFish("Koi"));
			s = g.Do("click BackButton1", "wait 1", "click ViewButton1", "wait 1", "click Fish0", "wait 1");
			Assert.True(Line(Part(s, "FishDescriptionScreen"), "Name \"Koi\""));
		}
	}

	[Fact]
	public void MoveFishScreenListsTheTanksFishNames()
	{
		using (Game g = new Game())
		{
			g.Do(AddFish("Crappie", "Koi"));
			// LoadMoveFishScreen is sent straight to UiManager rather than reached by a button.
			string s = Part(g.Do("click AquariumButton", "send UiManager LoadMoveFishScreen", "wait 1"), "MoveFishScreen");
			Assert.True(Line(s, "FishName(Clone) \"Crappie\""));
			Assert.True(Line(s, "FishName(Clone) \"Koi\""));
			Assert.True(Line(s, "FishLength(Clone) \"3Lbs\""));
			// The second row describes the second fish added, the koi.
			Assert.True(Line(Part(g.Do("click Fish1", "wait 1"), "FishDescriptionScreen"), "Name \"Koi\""));
		}
	}

	[Fact]
	public void MyGearTabsListOnlyTheOwnedTackle()
	{
		using (Game g = new Game())
		{
			// The default tab lists all owned tackle, which at the start is only the first rod and
			// the first reel, so there is no third row.
			string s = g.Do("click MyGearButton", "wait 1");
			Assert.True(Line(s, "SubTitle \"MY TACKELS\""));
			Assert.True(Line(Part(s, "Tackle0"), "Name \"Bamboo Rod\""));
			Assert.True(Line(Part(s, "Tackle1"), "Name \"Basic Reel\""));
			Assert.DoesNotContain("Tackle2", s);
			// Each row holds a tab button, the subtitle it sets, the prefix of its rows and the
			// name of the one owned item of that kind.
			string[,] tTabs = { { "RodButton", "MY RODS", "Rod", "Bamboo Rod" }, { "ReelButtton", "MY REELS", "Reel", "Basic Reel" }, { "ThreadButton", "MY THREADS", "Thread", "Mono Line" }, { "LureButton", "MY LURES", "Lure", "Worm" } };
			for (int i = 0; i < tTabs.GetLength(0); i++)
			{
				s = g.Do("click " + tTabs[i, 0], "wait 1");
				Assert.True(Line(s, "SubTitle \"" + tTabs[i, 1] + "\""));
				// The clicked tab shows its Pressed image.
				Assert.True(Line(s, tTabs[i, 0] + " image:" + tTabs[i, 0] + "Pressed [button]"));
				Assert.True(Line(Part(s, tTabs[i, 2] + "0"), "Name \"" + tTabs[i, 3] + "\""));
				// There is no second row, so Part returns an empty string.
				Assert.Equal("", Part(s, tTabs[i, 2] + "1"));
			}
		}
	}

	[Fact]
	public void EquippingARodOrReelFromTackleInfoSavesItsOwnIndex()
	{
		using (Game g = new Game())
		{
			// With two rods owned, Tackle1 in the combined list is the second rod, so equipping it
			// saves rod index 1.
			PlayerPrefs.SetString("UnlockedRods", "1100");
			PlayerPrefs.SetInt("TotalUnlockedRods", 2);
			string s = Part(g.Do("click MyGearButton", "wait 1", "click Tackle1", "wait 1"), "AllTackelsInfoScreen");
			Assert.True(Line(s, "Name \"Fiberglass Rod\""));
			Assert.True(Line(s, "Strength \"5\""));
			Assert.True(Line(s, "Speed \"1.5\""));
			s = g.Do("click EquipeButton");
			Assert.True(Line(s, "EquipeButton image:Equiped [button]"));
			Assert.Equal(1, PlayerPrefs.GetInt("RodsEqipedIndex"));
			// In the rods tab the equipped mark is shown on Rod1 and not on Rod0.
			s = g.Do("click BackButton", "wait 1", "click RodButton", "wait 1");
			Assert.True(Line(Part(s, "Rod1"), "Equiped image:Equiped"));
			Assert.True(Line(Part(s, "Rod0"), "Name \"Bamboo Rod\""));
			Assert.False(Line(Part(s, "Rod0"), "Equiped image:Equiped"));
			// A reel is saved by its place among the reels, after the two rods in the list.
			PlayerPrefs.SetString("UnlockedReels", "1100");
			PlayerPrefs.SetInt("TotalUnlockedReels", 2);
			// With two rods and two reels owned, list place 3 minus the two rods gives reel index
			// 1, the Spin Reel.
			s = Part(g.Do("click BackButton", "wait 1", "click MyGearButton", "wait 1", "click Tackle3", "wait 1"), "AllTackelsInfoScreen");
			Assert.True(Line(s, "Name \"Spin Reel\""));
			g.Do("click EquipeButton");
			Assert.Equal(1, PlayerPrefs.GetInt("ReelsEqipedIndex"));
		}
	}

	[Fact]
	public void ALureBuyNeedsItsCostInCoinsAndThenUnlocksIt()
	{
		using (Game g = new Game())
		{
			// 100 coins are short of the second lure's cost of 200.
			g.Do("send UiManager UpdateCoins 100", "click PlayButton", "click ShopButton", "wait 1", "click LuresTab", "wait 1");
			string s = g.Do("click Lure1", "wait 1");
			Assert.True(Line(Part(s, "LureInfoScreen"), "Cost \"200\""));
			s = g.Do("click BuyButton", "wait 1");
			// A buy without enough coins opens the coin store and leaves UnlockedLures at 1000, so
			// only the first lure is unlocked.
			Assert.True(Line(s, "StoreCoinsScreen"));
			Assert.Equal("1000", PlayerPrefs.GetString("UnlockedLures"));
			// 200 more make 300 coins. The buy takes 200, leaves 100 and sets the second character
			// of UnlockedLures.
			s = g.Do("click BackButton", "wait 1", "send UiManager UpdateCoins 200", "click Lure1", "wait 1", "click BuyButton");
			Assert.Equal("1100", PlayerPrefs.GetString("UnlockedLures"));
			Assert.Equal(100, PlayerPrefs.GetInt("TotalCoins"));
			Assert.True(Line(Part(s, "Lure1"), "Name \"Spinner\""));
			Assert.False(Line(Part(s, "Lure1"), "Lock image:Lock"));
			Assert.True(Line(Part(s, "Lure2"), "Lock image:Lock"));
			// Once the lure is bought, the equip button is offered, and equipping saves lure index
			// 1.
			Assert.True(Line(s, "EquipeButton image:EquipeButton [button]"));
			g.Do("click EquipeButton", "wait 1");
			Assert.Equal(1, PlayerPrefs.GetInt("LuresEqipedIndex"));
		}
	}

	[Fact]
	public void AReelIsBoughtInTheStoreWithEnoughCoinsAndEquippedOntoTheRod()
	{
		using (Game g = new Game())
		{
			// 100 coins are short of the Spin Reel's cost of 200.
			g.Do("send UiManager UpdateCoins 100", "click PlayButton", "click ShopButton", "wait 1", "click ReelsTab", "wait 1");
			string s = Part(g.Do("click Reel1", "wait 1"), "ReelInfoScreen");
			Assert.True(Line(s, "Name \"Spin Reel\""));
			Assert.True(Line(s, "Strength \"5\""));
			Assert.True(Line(s, "Speed \"1.5\""));
			Assert.True(Line(s, "Cost \"200\""));
			s = g.Do("click BuyButton", "wait 1");
			Assert.True(Line(s, "StoreCoinsScreen"));
			Assert.Equal("1000", PlayerPrefs.GetString("UnlockedReels"));
			Assert.Equal(100, PlayerPrefs.GetInt("TotalCoins"));
			// 150 more make 250 coins. The buy takes 200, leaves 50, sets the second character of
			// UnlockedReels and raises the reel count to 2.
			s = g.Do("click BackButton", "wait 1", "send UiManager UpdateCoins 150", "click Reel1", "wait 1", "click BuyButton");
			Assert.Equal("1100", PlayerPrefs.GetString("UnlockedReels"));
			Assert.Equal(2, PlayerPrefs.GetInt("TotalUnlockedReels"));
			Assert.Equal(50, PlayerPrefs.GetInt("TotalCoins"));
			Assert.False(Line(Part(s, "Reel1"), "Lock image:Lock"));
			Assert.True(Line(Part(s, "ReelInfoScreen"), "EquipeButton image:EquipeButton [button]"));
			// Once the reel is bought, the info screen shows the equip button and no buy button.
			Assert.DoesNotContain("BuyButton", Part(s, "ReelInfoScreen"));
			g.Do("click EquipeButton", "wait 1");
			Assert.Equal(1, PlayerPrefs.GetInt("ReelsEqipedIndex"));
			// Half a second into a held cast, the rod shows the reel model with the equipped Spin
			// Reel texture; the press is released afterwards.
			s = g.Do("click BackButton", "wait 1", "click Env0", "click Water", "wait 2", "press Water", "wait 0.5");
			Assert.True(Line(s, "ReelModel texture:Spin Reel"));
			g.Do("release");
		}
	}

	[Fact]
	public void ClosingLureInfoPutsTheEquippedReelOnTheRod()
	{
		using (Game g = new Game())
		{
			// Only the saved reel index is set here; the test expects the rod's reel model to
			// follow it after the lure info screen is opened and closed.
			PlayerPrefs.SetInt("ReelsEqipedIndex", 1);
			g.Do("click MyGearButton", "wait 1", "click LureButton", "wait 1", "click Lure0", "wait 1", "click BackButton", "wait 1", "click BackButton", "wait 1");
			string s = g.Do("click PlayButton", "click Env0", "click Water", "wait 2", "press Water", "wait 0.5");
			Assert.True(Line(s, "ReelModel texture:Spin Reel"));
			g.Do("release");
		}
	}

	[Fact]
	public void ScreenRatioAdjustmentLeavesGuiItemsAsLaidOutAt1024x768()
	{
		using (Game g = new Game())
		{
			// The title keeps its layout of position 0.5, 0.8 and scale 0.5, 0.1, compared to four
			// decimals.
			Transform tTitle = GameObject.Find("Title").transform;
			Assert.Equal(0.5f, tTitle.localPosition.x, 4);
			Assert.Equal(0.8f, tTitle.localPosition.y, 4);
			Assert.Equal(0.5f, tTitle.localScale.x, 4);
			Assert.Equal(0.1f, tTitle.localScale.y, 4);
		}
	}

	[Fact]
	public void GameplayCountdownTicksOncePerSecond()
	{
		using (Game g = new Game())
		{
			// The countdown shows 60 as the environment opens and 57 three seconds later.
			Assert.True(Line(g.Do("click PlayButton", "click Env0"), "TimeText \"60\""));
			Assert.True(Line(g.Do("wait 3"), "TimeText \"57\""));
		}
	}

	[Fact]
	public void CollectionShowsARowOfFishThatADragPans()
	{
		using (Game g = new Game())
		{
			string s = g.Do("click PlayButton", "click CollectionButton", "wait 1");
			Assert.True(Line(s, "Bluegill texture:Bluegill"));
			Assert.True(Line(s, "Coelacanth texture:Coelacanth"));
			// Three neighbouring fish in the strip sit on one row, evenly spaced to three
			// decimals, with x rising along the strip.
			Vector3 a = GameObject.Find("Bluegill").transform.position, b = GameObject.Find("Pumpkinseed").transform.position, c = GameObject.Find("Yellow Perch").transform.position;
			Assert.True(b.x > a.x);
			Assert.Equal(b.x - a.x, c.x - b.x, 3);
			Assert.Equal(a.y, c.y);
			Transform tCamera = GameObject.Find("FishStrip").transform;
			float tStart = tCamera.position.x;
			// A drag of 200 from screen point 256, 400 moves the FishStrip object to a larger x.
			g.Do("press 256 400", "drag 200", "release");
			Assert.True(tCamera.position.x > tStart);
		}
	}
}
