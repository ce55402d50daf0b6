/*
 * Builds the whole game scene in code: cameras, the GameManager object with its helpers and tackle
 * data, the UiManager object, every gameplay screen, the fishing rod, reel, gauge and fish rig,
 * the environments and the event hub that links them. Most parts are wired by handing one object's
 * references to another, so the build order matters: the tackle data must exist before the rod's
 * thread materials and the reel model read it. Buttons take grid cells in creation order, and
 * NewRow pushes the next button to a fresh row. The level data comes from BuildLevels and the menu
 * screens from BuildMenus, called last.
 */
using System.Reflection;
using UnityEngine;

/// <summary>
/// The scene: cameras, managers, the fishing rig, the level data and every gameplay screen.
/// The menu screens come from BuildMenus. Gameplay buttons are made first so that they take the
/// top rows of the grid; the water (the cast control and the scenery) covers the bottom rows.
/// </summary>
public static partial class Scene
{
	/// <summary>
	/// Every fish of the level data: six per environment in tier order (two very common, two
	/// common, one rare, one very rare), environments in id order.
	/// </summary>
	public static string[] FishNames;

	/// <summary>
	/// Each environment's index is its id everywhere: it names the Env buttons, picks its six fish
	/// from FishNames, casts to LevelGen.eEnivType in BuildLevels and names its water art, so
	/// reordering this list moves all of them together.
	/// </summary>
	static readonly string[] sEnvironments = { "Pond", "River1", "River2", "River3", "Ocean1", "Ocean2", "Ocean3", "Lake1", "Lake2", "Lake3", "Tropical1", "Tropical2", "Tropical3", "Underground1", "Underground2", "Underground3" };
	/// <summary>
	/// The four treasures are shared by every environment below 13 in Level and by the object lists
	/// in BuildLevels.
	/// </summary>
	static readonly string[] sTreasures = { "Old Boot", "Tin Can", "Glass Bottle", "Treasure Chest" };
	/// <summary>
	/// Split on commas into 96 names, six for each of the 16 environments; a name holding a comma
	/// would shift every later fish into the wrong environment and tier.
	/// </summary>
	const string Fishes = "Bluegill,Pumpkinseed,Yellow Perch,Crappie,Koi,Golden Orfe,Chub,Dace,Roach,Barbel,Grayling,Brown Trout,"
		+ "Gudgeon,Bleak,Rudd,Ide,Asp,Zander,Minnow,Ruffe,Tench,Burbot,Huchen,Wels Catfish,Mackerel,Herring,Sea Bass,Pollock,Bluefish,Tarpon,"
		+ "Sardine,Anchovy,Cod,Haddock,Mahi Mahi,Swordfish,Garfish,Whiting,Snapper,Grouper,Yellowfin Tuna,Blue Marlin,"
		+ "Sunfish,Rock Bass,Walleye,White Bass,Muskellunge,Lake Sturgeon,Shiner,Smelt,Lake Trout,Cisco,Arctic Char,Paddlefish,"
		+ "Alewife,Sculpin,Northern Pike,Whitefish,Splake,Alligator Gar,Guppy,Molly,Tilapia,Oscar,Arowana,Peacock Bass,"
		+ "Tetra,Danio,Pacu,Snakehead,Payara,Arapaima,Barb,Gourami,Piranha,Discus,Dorado,Goliath Tigerfish,"
		+ "Cave Tetra,Blind Loach,Cave Shrimp,Olm,Cave Catfish,Ghost Eel,Cave Molly,Glass Goby,Cave Crab,Cave Barb,Blind Cavefish,Crystal Eel,"
		+ "Pale Chub,Cave Sculpin,Blind Shark,Lantern Fish,Abyss Eel,Coelacanth";

	public static void Build()
	{
		// Resets the grid counter so that a second Build places buttons from the first cell again.
		sNextCell = 0;
		FishNames = Fishes.Split(',');

		Camera tCamera = new GameObject("Main Camera").AddComponent<Camera>();
		tCamera.tag = "MainCamera";
		CameraShake tShake = tCamera.gameObject.AddComponent<CameraShake>();
		GuiHandler tGui = new GameObject("GuiCamera").AddComponent<GuiHandler>();
		tGui._UiCamera = tGui.gameObject.AddComponent<Camera>();
		// A camera depth of 1 makes the UI camera render after lower-depth cameras, so the GUI
		// draws over the scene.
		tGui._UiCamera.depth = 1;

		// GameManager first: the UiManager object's PlayerPrefsDataHandler reads it in Awake.
		GameObject tGameObject = new GameObject("GameManager");
		GameManager tGame = tGameObject.AddComponent<GameManager>();
		tGame._MaxTutorialsCount = 3;
		tGame._LevelEditor = tGameObject.AddComponent<LevelEditor>();
		tGame._QuestDataHandler = tGameObject.AddComponent<QuestHandler>();
		tGame.mLevelProgressBarController = tGameObject.AddComponent<LevelProgressBarController>();
		tGame._PartclesHandler = tGameObject.AddComponent<ParticleEffectsHandler>();
		tGameObject.AddComponent<AudioSource>();
		tGame._SoundSFX = tGameObject.AddComponent<SoundHandler>();
		// The clips carry only their names; BackScreen and MainScreen ask for "Click" by that
		// name, so renaming it here silences their button sounds.
		tGame._SoundSFX._Clips = Clips("Click", "GoalClick", "Strike", "PullingFish", "FishTakingUp", "Success", "Failed");
		tGameObject.AddComponent<EnergySystemHandler>();
		EnvironmentActivateHandler tEnvironments = tGameObject.AddComponent<EnvironmentActivateHandler>();
		tGameObject.AddComponent<FPS>();
		// Must run before the rod is built: the thread materials read
		// _RopeDataHandler._ThreadRendereres and the reel model reads _ReelDataHandler._Reels,
		// both of which would still be null otherwise.
		BuildTackle(tGame);

		GameObject tUiObject = new GameObject("UiManager");
		UiManager tUi = tUiObject.AddComponent<UiManager>();
		tUiObject.AddComponent<HabitatScreenDataHandler>();
		tUiObject.AddComponent<EquipedAssetsHandler>();
		tUiObject.AddComponent<PlayerPrefsDataHandler>()._StartEnergy = 20;
		tUiObject.AddComponent<ScoresManager>();

		// The gameplay screens (buttons in the top rows)
		GameObject tNull = Screen<NullScreen>("NullScene").gameObject;
		GameObject tLeft = Screen<GamePlaySubScreen>("GamePlayLeftScreen").gameObject;
		Buttons(tLeft, "Rod", "Reel", "Thread", "Lure", "Store");
		GamePlayItemSelection tHud = Screen<GamePlayItemSelection>("GamePlayScreen");
		tHud._CoinsBG = Button(tHud.gameObject, "CoinsButton");
		tHud._CoinsBG.gameObject.AddComponent<PostEntryScale>();
		Buttons(tHud.gameObject, "NoteButton", "ObjectiveButton", "PauseButton", "HowToButton");
		tHud._CoinsText = Text(tHud.gameObject, "CoinsText");
		tHud._CashText = Text(tHud.gameObject, "CashText");
		// The 60 here matches the _SessionTime of every level set further down.
		TimeHandler tTime = tHud.gameObject.AddComponent<TimeHandler>();
		tTime._Text = Text(tHud.gameObject, "TimeText");
		tTime._TimeLimit = 60;
		tHud.gameObject.AddComponent<GamePlayUiHandler>();

		PauseScreenGUIItemsManager tPause = Screen<PauseScreenGUIItemsManager>("PauseScreen");
		Text(tPause.gameObject, "Title", "PAUSED");
		Buttons(tPause.gameObject, "ResumeButton", "HomeButton");

		HowToScreenManager tHowTo = Screen<HowToScreenManager>("HowToPage");
		Buttons(tHowTo.gameObject, "LeftArrow", "RightArrow", "Close");
		string[] tPages = { "CAST: PRESS AND RELEASE ON THE WATER", "HOOK: PRESS WHEN THE FISH BITES", "REEL: HOLD UNTIL THE FISH IS LANDED" };
		// _Ins and _InsText are parallel arrays sized from tPages, so the image HowTo1 and the
		// text HowToText1 belong to the first page, and so on.
		tHowTo._Ins = new GameObject[tPages.Length];
		tHowTo._InsText = new GameObject[tPages.Length];
		for (int i = 0; i < tPages.Length; i++)
		{
			tHowTo._Ins[i] = Image(tHowTo.gameObject, "HowTo" + (i + 1)).gameObject;
			tHowTo._InsText[i] = Text(tHowTo.gameObject, "HowToText" + (i + 1), tPages[i]).gameObject;
		}

		ObjectivesGUIItemsManager tObjectives = Screen<ObjectivesGUIItemsManager>("ObjectivesBGScreen");
		Text(tObjectives.gameObject, "Title", "OBJECTIVES");
		Button(tObjectives.gameObject, "Back");
		tObjectives._ObjectivesScreen = ObjectiveList(tGui._UiCamera);

		FishCaughtGUIItemsManager tCaught = Screen<FishCaughtGUIItemsManager>("FishCaughtScreen");
		tCaught._FishName = Text(tCaught.gameObject, "FishName");
		tCaught._FishWeight = Text(tCaught.gameObject, "FishWeight");
		tCaught._FishWeightLeft = Text(tCaught.gameObject, "WeightLabel", "WEIGHT");
		tCaught._FishPreviousWeight = Text(tCaught.gameObject, "PreviousWeight");
		// The three frames are hidden and ordered by rarity: common, rare, very rare.
		tCaught._PopUp = new[] { Hidden(Image(tCaught.gameObject, "CommonFrame")), Hidden(Image(tCaught.gameObject, "RareFrame")), Hidden(Image(tCaught.gameObject, "VeryRareFrame")) };
		Buttons(tCaught.gameObject, "BragButton", "SellButton", "ReleaseButton");
		tCaught._SaveButton = Button(tCaught.gameObject, "SaveButton");
		tCaught._SaveText = Text(tCaught.gameObject, "SaveText", "SAVE TO AQUARIUM");

		FishEscapedGUIItemsManager tEscaped = Screen<FishEscapedGUIItemsManager>("FishEscapedScreen");
		tEscaped._Popups = Image(tEscaped.gameObject, "EscapedPopup");
		// The escape images are in the order line snapped, then fish escaped.
		tEscaped._Imgs = new[] { Art("LineSnapped"), Art("FishEscaped") };
		tEscaped._ReasonText = Text(tEscaped.gameObject, "ReasonText");
		Buttons(tEscaped.gameObject, "CashButton", "RestartButton", "AddsButton", "Close");

		// Each notice is a BackScreen, and each of these five names matches a case in
		// BackScreen.OnSelectedEvent; a renamed notice would fall to its default branch, which
		// enables store input and destroys the screen.
		GameObject tEnergy = Notice("EnergyScreen", "OUT OF ENERGY");
		GameObject tCoins = Notice("CoinsScreen", "GET MORE COINS");
		GameObject tHabitatCoins = Notice("HabitatCoinsScreen", "NOT ENOUGH COINS");
		GameObject tTankFull = Notice("TankFullPopup", "THE TANK IS FULL");
		GameObject tUnlocked = Notice("LevelUnlockedInfoScreen", "NEW FISHING SPOT UNLOCKED");

		// The menu side of the main manager
		MainScreen tMainScreen = Screen<MainScreen>("MainScreen");
		Picture(tMainScreen.gameObject, "Title", 0.5f, 0.8f, 0.5f, 0.1f).gameObject.AddComponent<GUITextureAdjustments>()._Alignment = eGUIAlignment.Align_Center;
		// These names match the cases in MainScreen.OnSelectedEvent; a button named differently is
		// created but only plays the click.
		Buttons(tMainScreen.gameObject, "PlayButton", "AquariumButton", "SettingsButton", "MyGearButton");

		EnvironmentSelectionGUIItemsManager tSelection = Screen<EnvironmentSelectionGUIItemsManager>("EnvironmentSelection");
		tSelection.gameObject.AddComponent<EnvSwipingController>();
		GuiScroll tScroll = tSelection.gameObject.AddComponent<GuiScroll>();
		tScroll._Sencitivity = 0.01f;
		// The page count and the snap speed are private serialized fields.
		typeof(GuiScroll).GetField("_TotalScreen", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(tScroll, 6f);
		typeof(GuiScroll).GetField("_Speed", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(tScroll, 2f);
		tScroll._Indigators = Prefab("PageMarkers");
		// Twelve children: Slot1 to Slot6, then Page1 to Page6 with x stepping by 0.04 from 0.4,
		// so i = 6 gives Page1 at 0.4 and i = 11 gives Page6 at 0.6; six markers to match the six
		// pages set above.
		for (int i = 0; i < 12; i++)
		{
			if (i < 6)
				Child(tScroll._Indigators, "Slot" + (i + 1));
			else
				Picture(tScroll._Indigators, "Page" + (i - 5), 0.4f + (i - 6) * 0.04f, 0.03f, 0.02f, 0.02f);
		}
		// The pages move whole rows sideways, so the environment buttons keep rows of their own.
		NewRow();
		// Buttons Env0 to Env15 follow sEnvironments' index order.
		for (int i = 0; i < sEnvironments.Length; i++)
		{
			Button(tSelection.gameObject, "Env" + i);
		}
		// Closes the environment rows so that the next button made does not share a row with the
		// last environment button.
		NewRow();
		tSelection._EnvironmentSubMenu = Prefab("EnvironmentSubMenu");
		tSelection._EnvironmentSubMenu.AddComponent<EnvironmentSubGuiitemsManager>();
		tSelection._EnvironmentSubMenu.AddComponent<EnvironmentSubScreenManager>();
		Buttons(tSelection._EnvironmentSubMenu, "SettingsButton", "HabitatButton", "ShopButton", "CollectionButton", "Back");

		// The rod and what shows while fishing; hidden with the rod when the player goes home
		GameObject tRod = new GameObject("FishingRod");
		RodMoment tRodMoment = tRod.AddComponent<RodMoment>();
		RodRotationControl tRodRotation = tRod.AddComponent<RodRotationControl>();
		Animation tRodAnimation = tRod.AddComponent<Animation>();
		ThrowThread tThrow = tRod.AddComponent<ThrowThread>();
		Transform tRodTip = Child(tRod, "RodTip").transform;
		// The per-environment water pictures below use the same four values, so they sit where
		// this cast control sits.
		GUITexture tWater = Picture(tRod, "Water", 0.5f, 0.125f, 1, 0.25f);
		StickHandler tStick = tWater.gameObject.AddComponent<StickHandler>();
		Hidden(tWater);
		GameObject tLine = Hidden(Child(tRod, "Line"));
		LineRenderer tThread = tLine.AddComponent<LineRenderer>();
		tGame._ThreadHandler = tLine.AddComponent<ThreadHandler>();
		tGame._ThreadHandler._ThreadRenderer = tThread;
		tGame._ThreadHandler._ThreadMaterials = new Material[4];
		for (int i = 0; i < 4; i++)
		{
			// One material per thread, named after the thread's texture, so material i belongs to
			// thread i.
			tGame._ThreadHandler._ThreadMaterials[i] = new Material((Shader)null) { name = tGame._RopeDataHandler._ThreadRendereres[i].name };
		}
		tThrow._Lure = Hidden(Child(tRod, "Bait")).transform;
		tThrow._Lure.gameObject.AddComponent<MeshRenderer>();
		SetCrossHair tCrossHair = Hidden(Sprite(tRod, "CrossHair")).AddComponent<SetCrossHair>();
		tRodRotation._AimObj = tCrossHair.transform;
		BarHandler tPower = Hidden(Child(tRod, "PowerBar")).AddComponent<BarHandler>();
		tPower._Fill = Sprite(tPower.gameObject, "PowerFill").transform;
		TargetPos tMark = Hidden(Sprite(tRod, "LandingMark")).AddComponent<TargetPos>();
		tMark._NearPoint = Child(tRod, "NearPoint").transform;
		tMark._FarPoint = Child(tRod, "FarPoint").transform;
		// The far end of the landing mark's range is 60 units along the local z axis.
		tMark._FarPoint.localPosition = new Vector3(0, 0, 60);
		tThrow._LureTarget = tMark.transform;
		tGame._BubblesController = Hidden(Sprite(tRod, "Bubbles")).AddComponent<BubbleParticle>();
		GUITexture tResult = Picture(tRod, "DummyUI", 0.93f, 0.3f);
		// The picture starts with no texture; its state images are ordered caught, escaped,
		// snapped, unlike the escaped screen's order above.
		tResult.texture = null;
		tResult.gameObject.AddComponent<DummyUI>()._StateImages = new[] { Art("FishCaught"), Art("FishEscaped"), Art("LineSnapped") };
		tRod.transform.position = new Vector3(0, 0, -60);

		// The reel, with the line gauge and the tutorial hand shown while reeling
		GameObject tReelObject = new GameObject("FishingReel");
		Reel tReel = tReelObject.AddComponent<Reel>();
		tReel._ReelAudio = tReelObject.AddComponent<AudioSource>();
		tReel._Camera = tCamera;
		tReel._RodAnimation = tRodAnimation;
		tReel._LineRenderer = tThread;
		// A strength of 4 is the first entry of the tackle strengths, the starter tier.
		tReel._ReelStrength = 4;
		tReel._Timeduration = 2;
		tReel._ReelObject = Hidden(Child(tReelObject, "ReelModel")).transform;
		// The reel model shows the first reel's art, and the reel data handler keeps this
		// transform as its reel.
		tReel._ReelObject.gameObject.AddComponent<MeshRenderer>().material.mainTexture = tGame._ReelDataHandler._Reels[0];
		tGame._ReelDataHandler._Reel = tReel._ReelObject;
		LineController tGauge = Child(tReel._ReelObject.gameObject, "LineGauge").AddComponent<LineController>();
		tReel._LineTensionObject = tGauge.transform;
		// The needle and the fill start at LineStart's x of -1.6, the low end of a 4.2-unit span
		// up to LineEnd at 2.6.
		tReel._LineintialPos = Point(tGauge.gameObject, "LineStart", -1.6f, 0, 0);
		// The gauge warns LOW below -1.5 and HIGH from 1.8; the line snaps 0.1 short of the end,
		// and the tutorial holds the needle 0.75 short of it, just past HIGH.
		tReel._LineendPos = Point(tGauge.gameObject, "LineEnd", 2.6f, 0, 0);
		tReel._LinemovingPos = Point(tGauge.gameObject, "LineNeedle", -1.6f, 0, 0);
		tReel._LineScaling = Point(tGauge.gameObject, "LineFill", -1.6f, 0, 0);
		tGauge._MovingObject = tReel._LinemovingPos;
		tGauge._HighBG = Picture(tGauge.gameObject, "HighBG", 0.5f, 0.55f, 0.3f, 0.05f).transform;
		// The flash shares the high background's first two values, with slightly larger last two
		// (0.32 and 0.06 against 0.3 and 0.05).
		tGauge._FlashObject = Picture(tGauge.gameObject, "Flash", 0.5f, 0.55f, 0.32f, 0.06f).transform;
		tGauge._TextMesh = Child(tGauge.gameObject, "GaugeText").AddComponent<TextMesh>();
		tGauge._ReleaseText = Child(tGauge.gameObject, "ReleaseText").AddComponent<TextMesh>();
		tGauge._LineInfoText = Child(tGauge.gameObject, "LineInfo").AddComponent<TextMesh>();
		tGauge._LineInfoText.text = "KEEP THE GAUGE BETWEEN LOW AND HIGH";
		// The low and high warnings are pop-up prefabs, each with its own manager and one image.
		tGauge._LineLowInfo = Popup<LineLowInfoManager>("LineLowInfo");
		tGauge._LineHighInfo = Popup<LineHighInfoManager>("LineHighInfo");
		tReel._TutorialHandRef = Hidden(Picture(tReel._ReelObject.gameObject, "TutorialHand", 0.5f, 0.35f)).transform;

		// The fish strength bar follows the hooked fish
		FishBarStrength tStrength = Hidden(new GameObject("FishStrengthBar")).AddComponent<FishBarStrength>();
		tStrength._Offset = new Vector3(0, 5, 0);
		tReel._FishStrengthBar = tStrength;
		tReel._fishStrengthIntialPos = Point(tStrength.gameObject, "StrengthStart", 0, 0, 0);
		// The strength bar runs from x = 0 to x = 2, and its marker starts at the maximum end.
		tReel._fishStrengthMaxPos = Point(tStrength.gameObject, "StrengthMax", 2, 0, 0);
		tReel._fishStrengthScallingBar = Sprite(tStrength.gameObject, "StrengthFill").transform;
		tReel._fishMovingBar = Point(tStrength.gameObject, "StrengthMarker", 2, 0, 0);

		// The fish rig: its first child is the hook, which the fish hangs on and the reel pulls.
		// The hook starts 20 units from the reel target (landed within 10 of it) and 40 from
		// z = 20, where a fish running with the line slack gets away.
		GameObject tRig = new GameObject("FishRig");
		// Made before any other child of the rig so that it is the rig's first child; creating
		// another child first would change which transform counts as the hook.
		Transform tHook = Child(tRig, "Hook").transform;
		Fish tFish = tRig.AddComponent<Fish>();
		tGame._FishJumpController = tRig.AddComponent<FishJumpController>();
		tRig.transform.position = new Vector3(60, 0, -20);
		tFish._ReelManager = tReel;
		tFish.mThreadRenderer = tThread;
		tFish._LineObj = tLine.transform;
		tFish._RodAnimation = tRodAnimation;
		tFish._EndPoint = tRodTip;
		tFish._StrikeObj = Popup<StikeObjectManager>("Strike");
		tReel._FishScript = tFish;
		tReel._Ropeendpoint = tHook;
		tReel._TargetPoint = Point(null, "ReelTarget", 60, 0, -40);
		// The lift target sits 10 units straight above the rig's start point.
		tReel._SecondTargetPoint = Point(null, "LiftTarget", 60, 10, -20);
		// The two waypoints lie 30 units either side of the rig's x of 60, at its z of -20.
		tReel._wayPointLeft = new[] { Point(null, "WayPointLeft", 30, 0, -20) };
		tReel._wayPointRight = new[] { Point(null, "WayPointRight", 90, 0, -20) };
		// One slot, matching the single waypoint on each side.
		tReel._currentwayPoint = new Transform[1];
		tFish._targetPoint = tReel._TargetPoint;
		tGame._ReelHandler = tReel;

		CHookControl tHookControl = new GameObject("HookControl").AddComponent<CHookControl>();
		tHookControl._HookTutorial = Hidden(Text(null, "HookHint", "PRESS NOW TO HOOK THE FISH!")).gameObject;

		// Every effect and the coin are prefabs with a _DestroyTime of 1.
		tGame._PartclesHandler._SuccessEffect = Effect("SuccessEffect");
		tGame._PartclesHandler._FishTakingEffect = Effect("FishTakingEffect");
		tGame._PartclesHandler._FishMomentEffect = Effect("FishMomentEffect");
		tGame._CoinsPrefab = Effect("Coin");
		tGame._LineSnappedPopup = Popup<LineSnappedPopupItemMnager>("LineSnappedPopup");

		tEnvironments._Environments = new GameObject[sEnvironments.Length];
		for (int i = 0; i < sEnvironments.Length; i++)
		{
			// Each environment root starts hidden; its water art is named after it plus "Water",
			// for example "PondWater".
			tEnvironments._Environments[i] = Hidden(new GameObject(sEnvironments[i]));
			Picture(tEnvironments._Environments[i], "Water", 0.5f, 0.125f, 1, 0.25f).texture = Art(sEnvironments[i] + "Water");
		}

		GameObject tEventObject = new GameObject("EventHandler");
		EventHandler tEvents = tEventObject.AddComponent<EventHandler>();
		tEvents._setCrossHair = tCrossHair;
		tEvents._barHandler = tPower;
		tEvents._targetPos = tMark;
		tEvents._reel = tReel;
		tEvents._throwThread = tThrow;
		tEvents._rodroationControl = tRodRotation;
		tEvents._cast = tWater.transform;
		tEvents._stickhandler = tStick;
		tEvents._fishScript = tFish;
		tEvents._threadHandler = tGame._ThreadHandler;
		tEvents._levelEditor = tGame._LevelEditor;
		tEvents._Line = tLine.transform;
		tEvents._ropeendPoint = tHook;
		tEvents._rodmoment = tRodMoment;
		tEvents._hookCon = tHookControl;
		tEvents._cameraShake1 = tShake;
		tEvents._fishBarStrength = tStrength;
		// The lift runs 10 units upward, from y = -5 to y = 5, at the reel target's x and z.
		tEvents._FishInstantiateObj = Point(null, "LiftStart", 60, -5, -40);
		tEvents._FishTargetObj = Point(null, "LiftEnd", 60, 5, -40);
		tEvents._ThreadRenderer = tThread;
		// The caught-fish handler lives on the event object and is handed to BuildLevels, which
		// fills its per-environment lists.
		tEvents.mCatchedFishHandler = tEventObject.AddComponent<CatchedFishHandlers>();
		tGame._LevelEditor._target = tRod.transform;
		tGame._LevelEditor._fishScript = tFish;
		BuildLevels(tGame, tEvents.mCatchedFishHandler);

		LevelProgressBarController tLevels = tGame.mLevelProgressBarController;
		tLevels._LevelsData = new LevelProgressData[5];
		for (int i = 0; i < 5; i++)
		{
			// Level i needs i + 2 fish, so the five levels ask for 2 up to 6 fish, each within 60.
			tLevels._LevelsData[i] = new LevelProgressData { _TargetFishesCount = i + 2, _SessionTime = 60 };
		}
		tLevels._LevelBar = Hidden(new GameObject("LevelBar"));
		tLevels._LevelText = Text(tLevels._LevelBar, "LevelText");
		tLevels._FishesCountText = Text(tLevels._LevelBar, "FishesCount");
		tLevels._FillBar = Picture(tLevels._LevelBar, "LevelFill", 0.5f, 0.97f, 0.3f, 0.02f).transform;
		tLevels._FillBar.gameObject.AddComponent<GUITextureAdjustments>()._Alignment = eGUIAlignment.Align_Center;

		// The main manager's list holds the main, selection, caught and escaped screens, and
		// "MainScreen" is passed as its first screen name.
		tGame._MainScreenManager = Manager("MainScreenManager", "MainScreen", tMainScreen.gameObject, tSelection.gameObject, tCaught.gameObject, tEscaped.gameObject);
		tGame._GamePlayLeftScreenManager = Manager("GamePlayLeftScreenManager", "", tLeft, tNull, tTankFull);
		tGame._GamePlayLeftScreenManager.gameObject.AddComponent<SubScreenHandle>()._ScreenManager = tGame._GamePlayLeftScreenManager;
		// The right manager holds the HUD and its pop-ups, including the energy and both coins
		// notices; the tank-full notice sits with the left manager and the unlock notice gets a
		// manager of its own, as BackScreen expects.
		tGame._GamePlayRightScreenManager = Manager("GamePlayRightScreenManager", "", tHud.gameObject, tNull, tPause.gameObject, tHowTo.gameObject, tObjectives.gameObject, tEnergy, tCoins, tHabitatCoins);
		tGame.UnlockedLevelInfoScreenManager = Manager("LevelUnlockScreenManager", "", tUnlocked, tNull);
		// Runs last, once every gameplay screen and manager exists.
		BuildMenus(tGame, tUi, tGame._MainScreenManager);
	}

	/// <summary>
	/// Four rods, reels, lures and threads; the images carry the item names.
	/// </summary>
	static void BuildTackle(GameManager pGame)
	{
		pGame._RodDataHandler = pGame.gameObject.AddComponent<cRodDataHandler>();
		pGame._ReelDataHandler = pGame.gameObject.AddComponent<cReelDataHandler>();
		pGame._LuresDataHandler = pGame.gameObject.AddComponent<cLuresDataHandler>();
		pGame._RopeDataHandler = pGame.gameObject.AddComponent<cRopeDataHandler>();
		string[] tRods = { "Bamboo Rod", "Fiberglass Rod", "Carbon Rod", "Pro Rod" };
		string[] tReels = { "Basic Reel", "Spin Reel", "Bait Reel", "Pro Reel" };
		// Rods and reels share one name list, so tier i has the same index in each array.
		pGame._RodDataHandler._RodRendereres = Arts(tRods);
		pGame._ReelDataHandler._ReelRendereres = Arts(tReels);
		// _ReelRendereres and _Reels come from two separate Arts calls over the same names.
		pGame._ReelDataHandler._Reels = Arts(tReels);
		pGame._LuresDataHandler._LureRendereres = Arts("Worm", "Spinner", "Jig", "Crankbait");
		pGame._RopeDataHandler._ThreadRendereres = Arts("Mono Line", "Braid Line", "Fluoro Line", "Steel Line");
		float[] tStrengths = { 4, 5, 6, 8 };
		float[] tSpeeds = { 1, 1.5f, 2, 3 };
		// Costs index by tier: the first item costs 0 and the last 1000.
		float[] tCosts = { 0, 200, 500, 1000 };
		// The same three arrays go to both reels and lures, so both see any change to an element.
		pGame._ReelDataHandler._ReelStrengths = tStrengths;
		pGame._ReelDataHandler._ReelSpeeds = tSpeeds;
		pGame._ReelDataHandler._ReelUnlockedCost = tCosts;
		pGame._LuresDataHandler._LureStrengths = tStrengths;
		pGame._LuresDataHandler._LureSpeeds = tSpeeds;
		pGame._LuresDataHandler._LureUnlockedCost = tCosts;
		RodDataStore[] tRodData = new RodDataStore[4];
		ReelDataStore[] tReelData = new ReelDataStore[4];
		for (int i = 0; i < 4; i++)
		{
			tRodData[i] = new RodDataStore { _RodName = tRods[i], _Strength = tStrengths[i], _Speed = tSpeeds[i], _RodImage = pGame._RodDataHandler._RodRendereres[i] };
			tReelData[i] = new ReelDataStore { _ReelName = tReels[i], _Strength = tStrengths[i], _Speed = tSpeeds[i], _Chance = 1, _CurrentReelType = ReelDataStore.eReelType.Normal, _ReelImage = pGame._ReelDataHandler._ReelRendereres[i] };
		}
		// Each handler gets one environment entry; the reel entry is typed Pond.
		pGame._RodDataHandler.EnivBase = new[] { new EnvironmentSelection { _rodDataStore = tRodData } };
		pGame._ReelDataHandler._enivSelection = new[] { new EnvironmentSelection1 { _reelDataStore = tReelData, _currentEnivType = EnvironmentSelection1.eEnvironmentType.Pond } };
	}

	/// <summary>
	/// The objective list that the objectives screen opens over itself: three rows, each with a
	/// claim button whose press goes to ObjectiveScreenHandler.OnButtonClickedStatus.
	/// </summary>
	static GameObject ObjectiveList(Camera pCamera)
	{
		GameObject tList = Prefab("ObjectiveList");
		Scrolling tScrolling = tList.AddComponent<Scrolling>();
		tScrolling._CameraToShow = pCamera;
		// The method name is a string, so it must stay equal to the handler method's name for the
		// claim buttons to reach it.
		tScrolling._HandlerMethod = "OnButtonClickedStatus";
		// The objective pop-up's own item manager; none of its buttons has an effect, so none is made.
		Child(tList, "Rewards").AddComponent<ObjectiveGUIItemsManager>();
		ObjectiveScreenHandler tHandler = tList.AddComponent<ObjectiveScreenHandler>();
		// Parallel arrays of three: index i holds row i + 1's image, texts, claim button and
		// completed mark.
		tHandler._FishNames = new GUIText[3];
		tHandler._CurrentCount = new GUIText[3];
		tHandler._TargetCount = new GUIText[3];
		tHandler._CoinsText = new GUIText[3];
		tHandler._XpText = new GUIText[3];
		tHandler._ClaimButtons = new GUIItemButton[3];
		tHandler._EnvImages = new GUIItemImage[3];
		tHandler._ObjectiveCompletedImgs = new GUIItemImage[3];
		for (int i = 0; i < 3; i++)
		{
			tHandler._EnvImages[i] = Image(tList, "ObjectiveImage" + (i + 1));
			tHandler._FishNames[i] = Text(tList, "Objective" + (i + 1));
			tHandler._CurrentCount[i] = Text(tList, "Count" + (i + 1));
			tHandler._TargetCount[i] = Text(tList, "Target" + (i + 1));
			tHandler._CoinsText[i] = Text(tList, "Coins" + (i + 1));
			tHandler._XpText[i] = Text(tList, "Xp" + (i + 1));
			tHandler._ClaimButtons[i] = Button(tList, "ClaimButton" + (i + 1));
			// The completed mark starts hidden.
			tHandler._ObjectiveCompletedImgs[i] = Hidden(Image(tList, "Completed" + (i + 1)));
		}
		return tList;
	}

	static GameObject Notice(string pName, string pText)
	{
		// Builds a BackScreen with a message and a BackButton, the only button BackScreen reacts
		// to.
		BackScreen tScreen = Screen<BackScreen>(pName);
		Text(tScreen.gameObject, "Message", pText);
		Button(tScreen.gameObject, "BackButton");
		return tScreen.gameObject;
	}

	static void NewRow()
	{
		// Rounds the cell counter up to a multiple of Columns; with Columns of 4, a counter of 5
		// becomes 8 while 8 stays 8, so calling it twice in a row adds nothing.
		sNextCell = (sNextCell + Columns - 1) / Columns * Columns;
	}

	static void Buttons(GameObject pParent, params string[] pNames)
	{
		// Buttons are made in argument order, which is the order they take grid cells.
		foreach (string tName in pNames)
		{
			Button(pParent, tName);
		}
	}

	static GameObject Prefab(string pName)
	{
		return Player.Prefab(new GameObject(pName));
	}

	/// <summary>
	/// A pop-up prefab: its manager and one image.
	/// </summary>
	static GameObject Popup<T>(string pName) where T : GUIItemsManager
	{
		GameObject tPopup = Prefab(pName);
		tPopup.AddComponent<T>();
		// The pop-up's image is named after it plus "Image".
		Image(tPopup, pName + "Image");
		return tPopup;
	}

	static GameObject Effect(string pName)
	{
		GameObject tEffect = Prefab(pName);
		tEffect.AddComponent<AutoDestroyParticle>()._DestroyTime = 1;
		return tEffect;
	}

	static GameObject Sprite(GameObject pParent, string pName)
	{
		GameObject tObject = Child(pParent, pName);
		// The sprite carries the object's name.
		tObject.AddComponent<SpriteRenderer>().sprite = new Sprite { name = pName };
		return tObject;
	}

	static Transform Point(GameObject pParent, string pName, float pX, float pY, float pZ)
	{
		Transform tPoint = Child(pParent, pName).transform;
		// Sets the local position, so the point's place depends on its parent.
		tPoint.localPosition = new Vector3(pX, pY, pZ);
		return tPoint;
	}

	static GameObject Hidden(GameObject pObject)
	{
		pObject.SetActive(false);
		return pObject;
	}

	static T Hidden<T>(T pComponent) where T : Component
	{
		pComponent.gameObject.SetActive(false);
		return pComponent;
	}

	static Texture2D[] Arts(params string[] pNames)
	{
		// One texture per name, in argument order; no names gives an empty array.
		Texture2D[] tArts = new Texture2D[pNames.Length];
		for (int i = 0; i < pNames.Length; i++)
		{
			tArts[i] = Art(pNames[i]);
		}
		return tArts;
	}

	static AudioClip[] Clips(params string[] pNames)
	{
		AudioClip[] tClips = new AudioClip[pNames.Length];
		for (int i = 0; i < pNames.Length; i++)
		{
			// Each clip holds only its name.
			tClips[i] = new AudioClip { name = pNames[i] };
		}
		return tClips;
	}
}
