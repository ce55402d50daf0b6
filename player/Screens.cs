/*
 * Builds the menu screens at runtime and hands them to the screen managers: settings, the fish
 * collection, the gear and store lists with their info pop-ups, and the aquarium. Each screen is a
 * prefab root carrying its manager component, filled with buttons, pictures and texts from the Ui
 * helpers. BuildMenus is the only entry: it extends the main manager's screen list and fills
 * UiManager's pop-up managers and camera. Every Button call takes the next cell of the shared
 * grid, so the order of these calls fixes where each button sits. StoreScreen runs the built
 * store: its tabs load the store lists, and its exit picks where to return.
 */
using UnityEngine;

/// <summary>
/// The menu side of the scene: settings, the collection, my gear, the store and the aquarium.
/// </summary>
public static partial class Scene
{
	/// <summary>
	/// Cameras render only their layer through cullingMask = 1 &lt;&lt; layer (1 &lt;&lt; 8 is
	/// 256). The collection strip's camera sees layer 8 and the aquarium camera sees layer 9, which
	/// is the layer the aquarium fish model is put on.
	/// </summary>
	const int CollectionLayer = 8, AquariumLayer = 9;

	/// <summary>
	/// Needs pMain._Screens to be non-null, because Join reads its Length. It appends to that list
	/// rather than replacing it, so screens already there stay first.
	/// </summary>
	public static void BuildMenus(GameManager pGame, UiManager pUi, ScreenManager pMain)
	{
		// The info pop-ups serve both the gear layer and the store layer.
		GameObject[] tInfo = { Info("RodInfoScreen"), ReelInfo(), Info("ThreadInfoScreen"), LureInfo() };
		pUi._PopupCamera = CameraPrefab("PopupCamera");
		// The my-gear pop-up manager gets the four info screens plus the all-tackle info. The
		// store's pop-up manager gets the same four objects plus the coins screen, so both
		// managers share those four prefab roots.
		pUi._MyGearSubScreenManagerObj = ManagerPrefab("MyGearSubScreenManager", Join(tInfo, AllTackelsInfo()));
		pUi._StoreSubScreenManagerObj = ManagerPrefab("StoreSubScreenManager", Join(tInfo, Info("StoreCoinsScreen")));
		// C# evaluates arguments left to right, so Settings, Collection and then Tackle claim grid
		// cells in that order. The main list ends up as the old screens, then settings,
		// collection, my gear and store.
		pMain._Screens = Join(Join(pMain._Screens, Settings(), Collection()), Tackle(pGame));
		// Runs last because the aquarium's fish lists lay their rows out from the first grid cell
		// after every button.
		Aquarium(pUi, pMain, GuiHandler.instance._UiCamera);
	}

	// ---- settings and the collection ----

	static GameObject Settings()
	{
		SettingsGUIItemsManager tSettings = Screen<SettingsGUIItemsManager>("SettingsScreen");
		Text(tSettings.gameObject, "Title", "SETTINGS");
		Button(tSettings.gameObject, "BackButton");
		tSettings._TutorialButton = Button(tSettings.gameObject, "TutorialButton");
		tSettings._PushNotificationButton = Button(tSettings.gameObject, "PushNotificationButton");
		tSettings._TutorialOnImage = Art("On");
		tSettings._TutorialOffImage = Art("Off");
		tSettings._SettingsCamera = CameraPrefab("SettingsCamera");
		// The slider's bar is a picture 0.4 wide centred at viewport x 0.6, and its knob is 0.02
		// by 0.04. Both are children of the slider object.
		CustomSlider tSlider = Child(tSettings.gameObject, "MusicSlider").AddComponent<CustomSlider>();
		tSlider._BackGround = Picture(tSlider.gameObject, "SliderBG", 0.6f, 0.1f, 0.4f, 0.02f).transform;
		tSlider._IndiCator = Picture(tSlider.gameObject, "SliderKnob", 0.8f, 0.1f, 0.02f, 0.04f).transform;
		tSlider._CurrentSliderDir = CustomSlider.eSliderMovingType.Horizontal;
		tSlider._MaxValue = 1;
		// The two strings are keys handed to the slider; what it stores under them is decided by
		// CustomSlider.
		tSlider._StoreDataValue = "MusicVolume";
		tSlider._StoreFirstTime = "MusicVolumeSaved";
		return tSettings.gameObject;
	}

	/// <summary>
	/// Every fish as a picture on a strip that a drag pans through the collection camera.
	/// </summary>
	static GameObject Collection()
	{
		// A BackScreen, so the collection has a back button and nothing else of its own apart from
		// the strip.
		GameObject tCollection = Info("CollectionScreen");
		ObjectGenerator tStrip = Child(tCollection, "FishStrip").AddComponent<ObjectGenerator>();
		tStrip._cam = tStrip.gameObject.AddComponent<Camera>();
		// Only objects on layer 8 show through the strip's camera.
		tStrip._cam.cullingMask = 1 << CollectionLayer;
		tStrip._Name = FishNames;
		// Normal and pressed states share one array, so a pressed fish looks the same as an
		// unpressed one.
		tStrip._objTexNormal = tStrip._objTexPressed = Arts(FishNames);
		tStrip._fscaleFactor = 2;
		tStrip._fIntervalOffset = 0.5f;
		// The limit grows by 2.5 per fish: with 8 fish it is 20.
		tStrip._xmaxLim = 2.5f * FishNames.Length;
		return tCollection;
	}

	/// <summary>
	/// My gear and the store: the gear lists, the store's twins of them, and the two screens.
	/// </summary>
	static GameObject[] Tackle(GameManager pGame)
	{
		// These texture arrays set how many rows each list gets. Each texture's name becomes its
		// row's label.
		Texture2D[] tRods = pGame._RodDataHandler._RodRendereres, tReels = pGame._ReelDataHandler._ReelRendereres;
		Texture2D[] tThreads = pGame._RopeDataHandler._ThreadRendereres, tLures = pGame._LuresDataHandler._LureRendereres;
		// These out arrays are reused by every TackleRows call. Each maintainer must read them
		// straight after its own list's call, before the next call overwrites them.
		GUIItemImage[] tImages, tMarks, tLocks;
		GUIText[] tNames;

		AllTackles tAll = Screen<AllTackles>("AllTackles");
		// Rods come first, then reels, so row i is a rod while i is less than the rod count.
		// AllTackles depends on that order when it hides the rows that are not unlocked and sets
		// their art. The marks and locks of this list are dropped.
		tAll._ItemButtons = TackleRows(tAll.gameObject, "Tackle", Join(tRods, tReels), out tAll._ItemImages, out tAll._ItemNames, out tMarks, out tLocks);
		StoreScreenRodsHandler tRodList = Screen<StoreScreenRodsHandler>("RodSelection");
		tRodList._ItemButtons = TackleRows(tRodList.gameObject, "Rod", tRods, out tImages, out tNames, out tMarks, out tRodList._LockImages);
		RodSelectionMaintainer tRodMaintainer = tRodList.gameObject.AddComponent<RodSelectionMaintainer>();
		tRodMaintainer.AllRodNames = tNames;
		tRodMaintainer._AllRodImages = tImages;
		tRodMaintainer._EquipedImages = tMarks;
		StoreReelSelectionHandler tReelList = Screen<StoreReelSelectionHandler>("ReelSelection");
		tReelList._ItemButtons = TackleRows(tReelList.gameObject, "Reel", tReels, out tImages, out tNames, out tMarks, out tReelList._LockImages);
		ReelSelectionMaintainer tReelMaintainer = tReelList.gameObject.AddComponent<ReelSelectionMaintainer>();
		tReelMaintainer.AllReelNames = tNames;
		tReelMaintainer._AllReelImages = tImages;
		tReelMaintainer._EquipedImages = tMarks;
		StoreThreadSelectionHandler tThreadList = Screen<StoreThreadSelectionHandler>("ThreadSelection");
		tThreadList._ItemButtons = TackleRows(tThreadList.gameObject, "Thread", tThreads, out tImages, out tNames, out tMarks, out tThreadList._LockImages);
		ThreadSelectionMaintainer tThreadMaintainer = tThreadList.gameObject.AddComponent<ThreadSelectionMaintainer>();
		tThreadMaintainer.AllThreadNames = tNames;
		tThreadMaintainer._AllThreadImages = tImages;
		tThreadMaintainer._EquipedImages = tMarks;
		StoreLureSelectionHandler tLureList = Screen<StoreLureSelectionHandler>("LureSelectionScreen");
		// The lure list gets no maintainer, so its names, images and marks are dropped.
		tLureList._ItemButtons = TackleRows(tLureList.gameObject, "Lure", tLures, out tImages, out tNames, out tMarks, out tLureList._LockImages);

		MyGearGUIItemsManager tMyGear = Screen<MyGearGUIItemsManager>("MyGearScreen");
		// "AllTackles" is the first screen of my gear's own manager. Manager makes each list a
		// prefab, and the manager itself is made a prefab here.
		tMyGear._MyGearScreenManager = Player.Prefab(Manager("MyGearScreenManager", "AllTackles", tAll.gameObject, tRodList.gameObject, tReelList.gameObject, tThreadList.gameObject, tLureList.gameObject).gameObject);
		tMyGear._SubTitleText = Text(tMyGear.gameObject, "SubTitle", "MY TACKELS");
		// The tab names are also art names. Button i uses Arts(tTabs)[i] as its normal texture and
		// tTabs[i] + "Pressed" as its pressed one, so the three arrays stay in the same order.
		string[] tTabs = { "AllTackles", "RodButton", "ReelButtton", "ThreadButton", "LureButton" };
		tMyGear._MyGearButtons = new GUIItemButton[tTabs.Length];
		tMyGear._NormalTextures = Arts(tTabs);
		tMyGear._PressedTextures = new Texture2D[tTabs.Length];
		for (int i = 0; i < tTabs.Length; i++)
		{
			tMyGear._MyGearButtons[i] = Button(tMyGear.gameObject, tTabs[i]);
			tMyGear._PressedTextures[i] = Art(tTabs[i] + "Pressed");
		}
		Button(tMyGear.gameObject, "BackButton");

		// The store builds its own copies of the four lists, separate from my gear's. Only their
		// buttons and lock images are kept.
		StoreScreenRodsHandler tStoreRods = Screen<StoreScreenRodsHandler>("StoreRodSelectionScreen");
		tStoreRods._ItemButtons = TackleRows(tStoreRods.gameObject, "Rod", tRods, out tImages, out tNames, out tMarks, out tStoreRods._LockImages);
		StoreReelSelectionHandler tStoreReels = Screen<StoreReelSelectionHandler>("StoreReelSelectionScreen");
		tStoreReels._ItemButtons = TackleRows(tStoreReels.gameObject, "Reel", tReels, out tImages, out tNames, out tMarks, out tStoreReels._LockImages);
		StoreThreadSelectionHandler tStoreThreads = Screen<StoreThreadSelectionHandler>("StoreThreadSelectionScreen");
		tStoreThreads._ItemButtons = TackleRows(tStoreThreads.gameObject, "Thread", tThreads, out tImages, out tNames, out tMarks, out tStoreThreads._LockImages);
		StoreLureSelectionHandler tStoreLures = Screen<StoreLureSelectionHandler>("StoreLureSelectionScreen");
		tStoreLures._ItemButtons = TackleRows(tStoreLures.gameObject, "Lure", tLures, out tImages, out tNames, out tMarks, out tStoreLures._LockImages);
		StoreScreen tStore = Screen<StoreScreen>("StoreScreen");
		// Unlike my gear's manager, this one is not made a prefab. It is parented under the store
		// root instead, so it travels with the store screen, and StoreScreen.Start hands it to
		// UiManager.
		tStore._StoreScreenManager = Manager("StoreScreenManager", "StoreRodSelectionScreen", tStoreRods.gameObject, tStoreReels.gameObject, tStoreThreads.gameObject, tStoreLures.gameObject);
		tStore._StoreScreenManager.transform.parent = tStore.transform;
		// These names must match the cases in StoreScreen.OnSelectedEvent, which switches on
		// item.name.
		Buttons(tStore.gameObject, "RodsTab", "ReelsTab", "ThreadsTab", "LuresTab", "BackButton");
		return new GameObject[] { tMyGear.gameObject, tStore.gameObject };
	}

	static GameObject AllTackelsInfo()
	{
		// The all-tackle info shows owned items, so it has no buy button and no cost text, unlike
		// the reel and lure info screens.
		AllTackelsInfoScreen tInfo = Screen<AllTackelsInfoScreen>("AllTackelsInfoScreen");
		Buttons(tInfo.gameObject, "BackButton", "EquipeButton");
		tInfo._DisabledTextures = Art("Equiped");
		tInfo._AllTackelsImage = Image(tInfo.gameObject, "Image");
		tInfo._Name = Text(tInfo.gameObject, "Name");
		tInfo._Strength = Text(tInfo.gameObject, "Strength");
		tInfo._Speed = Text(tInfo.gameObject, "Speed");
		return tInfo.gameObject;
	}

	static GameObject ReelInfo()
	{
		ReelInfoGUIItemsManager tInfo = Screen<ReelInfoGUIItemsManager>("ReelInfoScreen");
		Button(tInfo.gameObject, "BackButton");
		tInfo._EquipeButton = Button(tInfo.gameObject, "EquipeButton");
		tInfo._BuyButton = Button(tInfo.gameObject, "BuyButton");
		tInfo._ReelImage = Image(tInfo.gameObject, "Image");
		tInfo._Name = Text(tInfo.gameObject, "Name");
		tInfo._Strength = Text(tInfo.gameObject, "Strength");
		tInfo._Speed = Text(tInfo.gameObject, "Speed");
		tInfo._Cost = Text(tInfo.gameObject, "Cost");
		return tInfo.gameObject;
	}

	static GameObject LureInfo()
	{
		LureInfoGUIItemsManager tInfo = Screen<LureInfoGUIItemsManager>("LureInfoScreen");
		Button(tInfo.gameObject, "BackButton");
		tInfo._EquipeButton = Button(tInfo.gameObject, "EquipeButton");
		tInfo._BuyButton = Button(tInfo.gameObject, "BuyButton");
		tInfo._DisabledTextures = Art("Equiped");
		tInfo._LureImage = Image(tInfo.gameObject, "Image");
		tInfo._Name = Text(tInfo.gameObject, "Name");
		tInfo._Strength = Text(tInfo.gameObject, "Strength");
		tInfo._Speed = Text(tInfo.gameObject, "Speed");
		tInfo._Cost = Text(tInfo.gameObject, "Cost");
		return tInfo.gameObject;
	}

	/// <summary>
	/// A tackle list: a button pItem + i per picture, holding the picture, its name, a hidden
	/// equipped mark and a hidden lock mark.
	/// </summary>
	static GUIItemButton[] TackleRows(GameObject pScreen, string pItem, Texture2D[] pArt, out GUIItemImage[] pImages, out GUIText[] pNames, out GUIItemImage[] pMarks, out GUIItemImage[] pLocks)
	{
		// Every array has one slot per texture, and index i in all of them belongs to button pItem
		// + i, for example "Rod0". An empty pArt gives empty arrays and uses no grid cells.
		GUIItemButton[] tButtons = new GUIItemButton[pArt.Length];
		pImages = new GUIItemImage[pArt.Length];
		pNames = new GUIText[pArt.Length];
		pMarks = new GUIItemImage[pArt.Length];
		pLocks = new GUIItemImage[pArt.Length];
		for (int i = 0; i < pArt.Length; i++)
		{
			// Each row's button takes one grid cell, so a list of n items uses n consecutive
			// cells.
			tButtons[i] = Button(pScreen, pItem + i);
			pImages[i] = Image(tButtons[i].gameObject, "Image");
			pImages[i].guiTexture.texture = pArt[i];
			// The row's label comes from the texture's name.
			pNames[i] = Text(tButtons[i].gameObject, "Name", pArt[i].name);
			pMarks[i] = Hidden(Image(tButtons[i].gameObject, "Equiped"));
			pLocks[i] = Hidden(Image(tButtons[i].gameObject, "Lock"));
		}
		return tButtons;
	}

	// ---- the aquarium ----

	static void Aquarium(UiManager pUi, ScreenManager pMain, Camera pUiCamera)
	{
		// Every per-tank array below is indexed by tank, from 0 to 2.
		int tTanks = 3;
		HabitatScreenDataHandler tData = pUi.GetComponent<HabitatScreenDataHandler>();
		tData._MainScreenManager = pMain;
		// Tank capacities: tank 1 holds 5 fish, tank 2 holds 10 and tank 3 holds 15. Each
		// extra-slot purchase adds 2 and costs 100 on every tank.
		tData._TankMaxSlots = new int[] { 5, 10, 15 };
		// By tank, as the unlock buttons select them; the first tank is never bought.
		tData._TankUnlockCost = new int[] { 0, 200, 400 };
		tData._ExtraSlots = new int[] { 2, 2, 2 };
		tData._ExtraSlotsCost = new int[] { 100, 100, 100 };
		tData._CurrentFishesCount = new int[tTanks];
		tData._FishNames = FishNames;
		tData._FishRenderers = Arts(FishNames);
		tData._CatchedFishLength = new float[FishNames.Length];
		// Both names point to one array, so a fish's catch cost and selling cost are always the
		// same value.
		tData._FishSellingCost = tData._CatchedFishCost = new int[FishNames.Length];
		for (int i = 0; i < FishNames.Length; i++)
		{
			// Fish i is 1 + 0.5i long and costs 10 + 5i; fish 3, for example, is 2.5 long and
			// costs 25.
			tData._CatchedFishLength[i] = 1 + 0.5f * i;
			tData._CatchedFishCost[i] = 10 + 5 * i;
		}
		// The models are read by place in the caught list, which CheckTankStatus caps at 50.
		GameObject tModel = Player.Prefab(Sprite(null, "AquariumFish"));
		// Layer 9 is what the aquarium camera's cullingMask shows.
		tModel.layer = AquariumLayer;
		tData._Fishes = Fill(50, tModel);

		// The tank list: tanks 2 and 3 start locked, as on a first run.
		HabitatScreenHandler tHabitat = Screen<HabitatScreenHandler>("HabitatScreen");
		// The tank list scrolls through the UI camera and reports a choice through "SelectTank".
		Scrolling tTankList = tHabitat.gameObject.AddComponent<Scrolling>();
		tTankList._CameraToShow = pUiCamera;
		tTankList._HandlerMethod = "SelectTank";
		tHabitat._UnlockButtons = new GUIItemButton[tTanks];
		tHabitat._ViewButtons = new GUIItemButton[tTanks];
		tHabitat._AddSlotButtons = new GUIItemButton[tTanks];
		tHabitat._CurrentFishesCount = new GUIText[tTanks];
		tHabitat._TotalFishesCount = new GUIText[tTanks];
		tHabitat._AddSlotText = new GUIText[tTanks];
		for (int i = 0; i < tTanks; i++)
		{
			// The buttons are numbered from 1, so the names read "TankUnlockButton1" to
			// "TankUnlockButton3". Each tank takes three grid cells.
			tHabitat._UnlockButtons[i] = Button(tHabitat.gameObject, "TankUnlockButton" + (i + 1));
			tHabitat._ViewButtons[i] = Button(tHabitat.gameObject, "ViewButton" + (i + 1));
			tHabitat._AddSlotButtons[i] = Button(tHabitat.gameObject, "AddSlotButton" + (i + 1));
			tHabitat._CurrentFishesCount[i] = Text(tHabitat._ViewButtons[i].gameObject, "CurrentFishes", "0 /");
			// The current and total counts are two separate texts on the view button, for example
			// "0 /" and "5" for tank 1.
			tHabitat._TotalFishesCount[i] = Text(tHabitat._ViewButtons[i].gameObject, "TotalFishes", tData._TankMaxSlots[i] + "");
			tHabitat._AddSlotText[i] = Text(tHabitat._AddSlotButtons[i].gameObject, "AddSlotText", "ADD " + tData._ExtraSlots[i]);
			// Tank 1 shows its view and add-slot buttons and no unlock button. Tanks 2 and 3 show
			// only their unlock buttons.
			tHabitat._UnlockButtons[i].gameObject.SetActive(i > 0);
			tHabitat._ViewButtons[i].gameObject.SetActive(i == 0);
			tHabitat._AddSlotButtons[i].gameObject.SetActive(i == 0);
		}
		TankSelectionBGGUIItemsManager tTankBG = Screen<TankSelectionBGGUIItemsManager>("TankSelectionBG");
		tTankBG._BackButton = Button(tTankBG.gameObject, "BackButton").gameObject;
		tHabitat._TankBGScreen = tTankBG.gameObject;

		// One camera object is shared by both buy screens.
		GameObject tHabitatCamera = CameraPrefab("HabitatCamera");
		BuyMoreSlotsGUIItemsManager tBuySlots = Screen<BuyMoreSlotsGUIItemsManager>("BuyMoreSlotsScreen");
		tBuySlots._HabitatCam = tHabitatCamera;
		Buttons(tBuySlots.gameObject, "BackButton", "BuyButton");
		tBuySlots._CurrentFishesCount = Text(tBuySlots.gameObject, "CurrentFishes");
		tBuySlots._TotalFishesSlots = Text(tBuySlots.gameObject, "TotalSlots");
		tBuySlots._ExtraSlots = Text(tBuySlots.gameObject, "ExtraSlots");
		tBuySlots._Cost = Text(tBuySlots.gameObject, "Cost");
		BuyTankGUIItemsManager tBuyTank = Screen<BuyTankGUIItemsManager>("BuyTankScreen");
		tBuyTank._HabitatCam = tHabitatCamera;
		Buttons(tBuyTank.gameObject, "BackButton", "BuyButton");
		tBuyTank._BuyCostText = Text(tBuyTank.gameObject, "Cost");

		FishDescriptionGUIItemManager tDescription = Screen<FishDescriptionGUIItemManager>("FishDescriptionScreen");
		Buttons(tDescription.gameObject, "BackButton", "SellButton");
		tDescription._FishImg = Image(tDescription.gameObject, "FishImage");
		tDescription._fishName = Text(tDescription.gameObject, "Name");
		tDescription._CostText = Text(tDescription.gameObject, "Cost");
		SellAllFishGUIItemsManager tSellAll = Screen<SellAllFishGUIItemsManager>("SellAllFishScreen");
		Buttons(tSellAll.gameObject, "BackButton", "SellAllButton");
		tSellAll._FishName = Text(tSellAll.gameObject, "Title", "SELL ALL FISHES");
		tSellAll._CostText = Text(tSellAll.gameObject, "Cost");
		SellFishGUIItemsManager tSell = Screen<SellFishGUIItemsManager>("SellFishScreen");
		Button(tSell.gameObject, "Sell");
		tSell._FishName = Text(tSell.gameObject, "Title");
		tSell._CostText = Text(tSell.gameObject, "Cost");

		AquariumFishSelectionGuiManager tAquarium = Screen<AquariumFishSelectionGuiManager>("AquariumFishSelectionScreen");
		tAquarium._Camera = CameraPrefab("AquariumCamera");
		// Only layer 9 is shown, which is where the fish model lives.
		tAquarium._Camera.GetComponent<Camera>().cullingMask = 1 << AquariumLayer;
		// Centred on the viewport with size 1 by 1.
		tAquarium._ShowCaseBG = Player.Prefab(Picture(null, "ShowCaseBG", 0.5f, 0.5f, 1, 1).gameObject);
		Buttons(tAquarium.gameObject, "BackButton1", "SellAllFishesButton");

		// The two fish lists come last: their rows go down the grid's columns from its last cells,
		// where no button lies.
		Scrolling tMoveList = Screen<Scrolling>("MoveFishScreen");
		tMoveList._CameraToShow = pUiCamera;
		tMoveList._HandlerMethod = "SelectFish";
		FishScrollingHandler tMoveFish = tMoveList.gameObject.AddComponent<FishScrollingHandler>();
		// Button takes the next grid cell, and that cell becomes the first row's place. The name
		// and length texts start at the same spot.
		tMoveFish._ButtonPrefab = ListItem(Button(null, "FishButton").gameObject);
		tMoveFish._NameText = ListItem(Text(null, "FishName").gameObject);
		tMoveFish._FishLenghtText = ListItem(Text(null, "FishLength").gameObject);
		tMoveFish._InitialPositionOfButton = tMoveFish._ButtonPrefab.transform.localPosition;
		tMoveFish._InitialPositionOfNamerText = tMoveFish._InitialPositionOfLengthrText = tMoveFish._InitialPositionOfButton;
		// One step is one grid row in viewport units: 1/Rows, which is 0.05 with 20 rows.
		tMoveFish._DifferenceInButtonPos = tMoveFish._DifferenceInNamePos = tMoveFish._DifferenceInLengthPos = new Vector3(0, 1f / Rows, 0);

		HabitatScroller tFishList = Screen<HabitatScroller>("HabitatScrollerSprite");
		tFishList._ButtonPrefab = ListItem(Sprite(null, "FishRow"));
		SpriteItemButton tRow = tFishList._ButtonPrefab.AddComponent<SpriteItemButton>();
		// All four states use the row's one sprite, so the row's look never changes with its
		// state.
		tRow._texNormalState = tRow._texSelectedState = tRow._texHoverState = tRow._texDisabledState = tRow.GetComponent<SpriteRenderer>().sprite;
		Child(tRow.gameObject, "Name").AddComponent<TextMesh>();
		Child(tRow.gameObject, "Length").AddComponent<TextMesh>();
		// The sprite rows sit in world space where the UI camera shows the next cell and those below.
		int tCell = sNextCell++;
		Vector3 tOrigin = pUiCamera.ViewportToWorldPoint(Vector3.zero);
		Vector3 tFirst = pUiCamera.ViewportToWorldPoint(new Vector3((tCell % Columns + 0.5f) / Columns, 1 - (tCell / Columns % Rows + 0.5f) / Rows, 0));
		tFishList._InitialPositionOfButton = new Vector3(tFirst.x, tFirst.y, 0);
		// Subtracting the viewport origin's world point turns a point into a length: the world
		// height of one grid row.
		tFishList._DifferenceInButtonPos = pUiCamera.ViewportToWorldPoint(new Vector3(0, 1f / Rows, 0)) - tOrigin;
		// The collider covers 0.8 of a cell in world units, the same share a Button's picture gets
		// of its cell.
		tRow.GetComponent<BoxCollider2D>().size = pUiCamera.ViewportToWorldPoint(new Vector3(0.8f / Columns, 0.8f / Rows, 0)) - tOrigin;

		// An empty first screen is passed, so this manager opens none of its pop-ups until asked.
		tHabitat._HabitatPopupScreenManager = ManagerPrefab("HabitatPopupScreenManager", tBuySlots.gameObject, tBuyTank.gameObject, tDescription.gameObject, tSellAll.gameObject, tSell.gameObject, tMoveList.gameObject);
		// The sprite fish list has a manager of its own.
		tHabitat._HabitatPopupScreenManager2 = ManagerPrefab("HabitatPopupScreenManager2", tFishList.gameObject);
		pMain._Screens = Join(pMain._Screens, tHabitat.gameObject, tAquarium.gameObject);
	}

	/// <summary>
	/// A prefab row of a list; its list's handler sets where the row's entry and exit end.
	/// </summary>
	static GameObject ListItem(GameObject pItem)
	{
		// Adds the entry and exit animations; the row is then made a prefab.
		pItem.AddComponent<MenuItemEntryAnim>();
		pItem.AddComponent<MenuItemExitAnim>();
		return Player.Prefab(pItem);
	}

	// ---- small pieces ----

	/// <summary>
	/// A screen with no class of its own: its back button only.
	/// </summary>
	static GameObject Info(string pName)
	{
		// Used for the rod and thread info screens, the collection and others with no behaviour of
		// their own.
		BackScreen tScreen = Screen<BackScreen>(pName);
		Button(tScreen.gameObject, "BackButton");
		return tScreen.gameObject;
	}

	static GameObject CameraPrefab(string pName)
	{
		// Prefab here is distinct from Player.Prefab; a Camera is added to the object it returns.
		GameObject tCamera = Prefab(pName);
		tCamera.AddComponent<Camera>();
		return tCamera;
	}

	static GameObject ManagerPrefab(string pName, params GameObject[] pScreens)
	{
		// Manager makes each screen a prefab; here the manager object is made one too, with no
		// first screen.
		return Player.Prefab(Manager(pName, "", pScreens).gameObject);
	}

	static T[] Join<T>(T[] pFirst, params T[] pSecond)
	{
		// Builds a new array holding pFirst and then pSecond, leaving neither input changed. The
		// params argument takes single items or an array; a null pFirst throws.
		T[] tAll = new T[pFirst.Length + pSecond.Length];
		pFirst.CopyTo(tAll, 0);
		pSecond.CopyTo(tAll, pFirst.Length);
		return tAll;
	}
}

/// <summary>
/// The store. Its tabs load the store lists on its own screen manager; back closes the store
/// layer and returns to fishing, to the environment selection or to the main screen, whichever
/// the store was opened from.
/// </summary>
public class StoreScreen : GUIItemsManager
{
	/// <summary>
	/// The store's own list manager, built in Tackle with StoreRodSelectionScreen first and
	/// parented under this object.
	/// </summary>
	public ScreenManager _StoreScreenManager;

	// Use this for initialization
	void Start()
	{
		// Init runs first. Then the manager and the active flag are handed to UiManager before the
		// store's pop-up manager is instantiated.
		Init();
		UiManager._instance._StoreScreenManager = _StoreScreenManager;
		UiManager._instance._ISStoreScreenActived = true;
		UiManager._instance.InstantiateStoreSubscreenManager();
	}

	public override void OnSelectedEvent(GUIItem item)
	{
		// Presses during entry or exit animations are ignored. Once settled, every press plays the
		// click sound, including names that match no case.
		if(meState == eGUI_ITEMS_MANAGER_STATE.Settled)
		{
			switch(item.name)
			{
			case "RodsTab":
				UiManager._instance.LoadRodSelectionScreen();
				break;
			case "ReelsTab":
				UiManager._instance.LoadReelSelectionScreen();
				break;
			case "ThreadsTab":
				UiManager._instance.LoadThreadSelectionScreen();
				break;
			case "LuresTab":
				UiManager._instance.LoadLureSelectionScreen();
				break;
			case "BackButton":
				OnBackButton();
				break;
			}
			GameManager._instances._SoundSFX.SetSfx("Click");
		}
	}

	public override void OnBackButton()
	{
		// Tears down the store's pop-up manager and clears the flag. The exiting state leads to
		// OnExitAnimationCompleted, where the destination is chosen.
		UiManager._instance.DestroyStoreSubscreenManager();
		UiManager._instance._ISStoreScreenActived = false;
		State = eGUI_ITEMS_MANAGER_STATE.Exiting;
	}

	public override void OnExitAnimationCompleted()
	{
		GameManager tGameManager = GameManager._instances;
		// The flags are checked in order, so gameplay wins if both are set; the environment flag
		// then stays set.
		if(tGameManager._IsStoreFromGameplay)
		{
			// As my gear's way back: the main screen manager is left without a screen.
			onExitCompleteCallBack = SelfDestroy;
			EventHandler._instances.GameStartTrigger();
			tGameManager.LoadGamePlaySubScreens();
			// The level progress bar is switched off on this return to gameplay.
			tGameManager.mLevelProgressBarController.ActivateLevelBar(false);
			tGameManager._IsStoreFromGameplay = false;
		}
		else if(tGameManager.IsScreenCommingFromEnvSelection)
		{
			tGameManager.IsScreenCommingFromEnvSelection = false;
			// The flag is cleared before loading so the next store visit does not return here.
			_screenManager.LoadScreen("EnvironmentSelection");
		}
		else
		{
			_screenManager.LoadScreen("MainScreen");
		}
	}

	void SelfDestroy()
	{
		Destroy(gameObject);
	}
}
