// The host's part: builds scene 0 and GameScene with their prefabs, as the scene and prefab files
// would. Only what the scripts look up, named as they name it, with each public field wired.
using UnityEngine;

/// <summary>
/// Builds the objects of each scene in code, wiring every public field it sets. Objects that act as
/// prefabs are built as scene roots and passed through Engine.MarkAsset, whose result is what the
/// fields keep.
/// </summary>
public static class Scenes
{
	static GameObject Obj(string name, GameObject parent, float x = 0, float y = 0, float z = 0)
	{
		// A null parent leaves the object a scene root.
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		// The position is set after parenting, so x, y and z are relative to the parent. A child
		// at z -0.1 sits a tenth of a unit nearer the camera than its parent, whatever the
		// parent's world position.
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	/// <summary>Something drawn: a renderer, with a texture where one is given.</summary>
	static GameObject Image(string name, GameObject parent, float x = 0, float y = 0, float z = 0, Texture texture = null)
	{
		GameObject go = Obj(name, parent, x, y, z);
		// A null texture is kept as null. Host.Show prints a texture's name in brackets only when
		// the renderer is enabled and a texture is set.
		go.AddComponent<MeshRenderer>().material.mainTexture = texture;
		return go;
	}

	/// <summary>Something tappable: a renderer and a collider.</summary>
	static GameObject Button(string name, GameObject parent, float x = 0, float y = 0, float z = 0, Texture texture = null)
	{
		GameObject go = Image(name, parent, x, y, z, texture);
		// The collider is what lets the object be tapped or dragged, unlike Image and Text
		// objects.
		go.AddComponent<MeshCollider>();
		return go;
	}

	static TextMesh Text(string name, GameObject parent, float x = 0, float y = 0, string text = "")
	{
		// Labels are Image objects at z -0.1, so each one draws just in front of its parent. They
		// have a renderer with no texture, so Show prints their text but no bracketed name.
		GameObject go = Image(name, parent, x, y, -0.1f);
		TextMesh mesh = go.AddComponent<TextMesh>();
		mesh.text = text;
		return mesh;
	}

	static T GUI<T>(string name, GameObject parent) where T : Component
	{
		// The object sits at the parent's origin. Callers take .gameObject when a field wants the
		// object rather than the component.
		return Obj(name, parent).AddComponent<T>();
	}

	static GameObject Inactive(GameObject go)
	{
		// Returning the same object lets this wrap a creation expression. Host.Find and Host.Show
		// skip an inactive object and its whole subtree, so nothing under it can be tapped or
		// listed until it is activated.
		go.SetActive(false);
		return go;
	}

	/// <summary>
	/// The result is cast to Texture2D, so a missing path gives a null texture.
	/// </summary>
	static Texture2D Load(string path) { return (Texture2D)Resources.Load(path); }

	/// <summary>
	/// A blank 64x64 texture that carries only its name. Show prints that name, which tells which
	/// art an object is showing.
	/// </summary>
	static Texture2D Art(string name) { return new Texture2D(64, 64) { name = name }; }

	/// <summary>Every popup closes on its CloseBtn and on the transparent background behind it.</summary>
	static GameObject PopUp(string name)
	{
		// The root sits at z -3, in front of the screens. The background's local z 1 puts it at
		// world -2, behind the popup's own buttons.
		GameObject root = Obj(name, null, 0, 0, -3);
		// The main camera's orthographic size 5 gives a view 10 units tall. A width of 18 covers a
		// 16:9 view, which is about 17.8 units wide.
		Button("OrderTransparentBg", root, 0, 0, 1).transform.localScale = new Vector3(18, 10, 1);
		Button("CloseBtn", root, 4, 3);
		return root;
	}

	/// <summary>Six reward slots, each with a label child; level 23 gives six rewards.</summary>
	static GameObject[] RewardSlots(GameObject parent)
	{
		// The x positions run -2.5 + i, so the six slots sit at -2.5, -1.5, 0.5 steps through to
		// 2.5, centred on the root.
		GameObject[] slots = new GameObject[6];
		for (int i = 0; i < slots.Length; i++)
		{
			slots[i] = Inactive(Image("RewardImage" + (i + 1), parent, -2.5f + i, -2, 0, Load("coin")));
			// Every label is named RewardText, so one is reached by its path, for example
			// RewardImage3/RewardText. It stays hidden until both it and its slot are activated.
			Inactive(Text("RewardText", slots[i], 0, -0.6f, "+2").gameObject);
		}
		return slots;
	}

	public static void BuildLoading()
	{
		Obj("Loading", null).AddComponent<LoadingScript>();
	}

	public static void BuildGameScene()
	{
		GameObject camera = Obj("Main Camera", null, 0, 0, -10);
		// The tag makes this the camera that Camera.main returns. HelpManager sizes its overlay
		// from that camera's orthographic size and aspect.
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>().orthographicSize = 5;
		Obj("WatchMan", null).AddComponent<VideoCallTimeManagerScr>();

		GameObject coinPopUp = CoinPurchasePopUp();
		GameObject recordPopUp = RecordPopUp();
		// The settings and language popups refer to each other. The settings root is created
		// first, the language popup is built with it, and only then is the settings script wired
		// with the language popup.
		GameObject settingPopUp = PopUp("SettingPopUp");
		GameObject languagePopUp = LanguagePopUp(settingPopUp);
		SettingPopUp(settingPopUp, languagePopUp);
		GameObject[] characters = new GameObject[5];
		// The characters are Dog1 to Dog5, in that order, in the array.
		for (int i = 0; i < characters.Length; i++) characters[i] = Character(i + 1);

		GameObject mainMenu = Obj("MainMenu", null);
		// Only MainMenu starts active. The order screen is at z -2, in front of the menu and the
		// play screen when both show.
		GameObject orderScreen = Inactive(Obj("OrderScreen", null, 0, 0, -2));
		GameObject gamePlayScreen = Inactive(Obj("GamePlayScreen", null));

		// All three screen roots exist before any is wired, because each screen's script holds
		// references to the others.
		MainMenu(mainMenu, orderScreen, coinPopUp, recordPopUp, settingPopUp, languagePopUp);
		OrderScreen(orderScreen, gamePlayScreen, mainMenu, coinPopUp);
		GamePlayScreen(gamePlayScreen, orderScreen, mainMenu, coinPopUp, recordPopUp, characters);

		// The popups and characters are handed to Engine.MarkAsset here. Prefabs built in other
		// helpers are handed over where they are made.
		foreach (GameObject prefab in new[] { coinPopUp, recordPopUp, settingPopUp, languagePopUp })
			Engine.MarkAsset(prefab);
		foreach (GameObject prefab in characters) Engine.MarkAsset(prefab);
	}

	static void MainMenu(GameObject root, GameObject orderScreen, GameObject coinPopUp, GameObject recordPopUp, GameObject settingPopUp, GameObject languagePopUp)
	{
		MainMenuScript menu = root.AddComponent<MainMenuScript>();
		menu._OrderScreen = orderScreen;
		menu._Bg = Image("Bg", root, 0, 0, 5);
		// The loading bar group sits at y -3 with its text 0.6 above it, so the text ends up at
		// world y -2.4.
		menu._LoadingObj = Obj("Loading", root, 0, -3);
		menu._LoadingText = Text("LoadingText", menu._LoadingObj, 0, 0.6f).gameObject;
		menu._BarMask = Image("BarMask", menu._LoadingObj);
		// The title, coin and level displays start hidden. They are found by Find only once the
		// script activates them.
		menu._GameTitle = Inactive(Text("GameTitle", root, 0, 3.5f).gameObject);
		menu._CoinImage = Inactive(Image("CoinImage", root, -7, 4.2f, 0, Load("coin")));
		menu._CoinText = Inactive(Text("CoinText", root, -6.2f, 4.2f).gameObject);
		menu._LevelText = Inactive(Text("LevelText", root, 7, 4.2f).gameObject);
		menu._CoinPopUpPrefab = coinPopUp;
		menu._GameCentrePopUpPrefab = recordPopUp;
		menu._SettingPopUpPrefab = settingPopUp;
		menu._InfoCreditPopUpPrefab = Engine.MarkAsset(InfoCreditPopUp());
		menu.LanguagePopupPrefab = languagePopUp;
		menu.VideoAdsPrefab = Engine.MarkAsset(VideoAdsPopUp());

		// PlayBtn is [4] with its label as child 0, and RemoveAdsBtn is last.
		string[] names = { "Achievements", "MoreGamesBtn", "StarBtn", "CoinBtn", "PlayBtn", "SettingBtn", "LeaderBoardBtn", "HelpBtn", "InfoCreditBtn", "Videoads", "RemoveAdsBtn" };
		menu.BtnArray = new GameObject[names.Length];
		menu.BtnTextureArray = new Texture2D[names.Length];
		for (int i = 0; i < names.Length; i++)
		{
			// The column is i % 6 and x = -6 + column * 2.4, giving -6, -3.6, -1.2, 1.2, 3.6 and
			// 6. The first six go at y -1 and the rest at y -3. For example, i = 7
			// (LeaderBoardBtn) lands at (-3.6, -3).
			menu.BtnArray[i] = Button(names[i], root, -6 + (i % 6) * 2.4f, i < 6 ? -1 : -3);
			// The texture array runs parallel to BtnArray, each entry named after its button. The
			// buttons themselves are created without a texture.
			menu.BtnTextureArray[i] = Art(names[i]);
		}
		Text("PlayText", menu.BtnArray[4]);
		// This runs after PlayText is added, so every button starts hidden along with its label.
		foreach (GameObject btn in menu.BtnArray) btn.SetActive(false);
		// The same object as BtnArray[9], the Videoads button, not a separate one.
		menu.VideoadsBtn = menu.BtnArray[9];
	}

	static void OrderScreen(GameObject root, GameObject gamePlayScreen, GameObject mainMenu, GameObject coinPopUp)
	{
		OrderManagerScript manager = root.AddComponent<OrderManagerScript>();
		manager._GamePlayScreen = gamePlayScreen;
		manager._MainMenuScreen = mainMenu;
		manager._CoinPopUpPrefab = coinPopUp;
		manager._PopupBg = Image("OrderPopupBg", root, 0, 0, 1);
		manager._ReferenceBase = Image("ReferenceBase", root, 4, 0);
		manager.Title = Text("Title", root, 0, 4.2f);
		// This CloseBtn and the background below are assigned to no field here, so they are
		// reached only by their names.
		Button("CloseBtn", root, 7.5f, 4.2f);
		Button("OrderTransparentBg", root, 0, 0, 2).transform.localScale = new Vector3(18, 10, 1);

		GameObject timer = TimerPrefab();
		GameObject orderInfo = OrderInfoPrefab();
		// The slot count comes from OrderArray as it exists on the newly added component, since
		// this code never sizes that array.
		for (int i = 0; i < manager.OrderArray.Length; i++)
		{
			// OrderObj<i> sits in a frame, the frame in a container, the container in OrderScreen.
			GameObject container = Obj("OrderSlot" + (i + 1), root, -6 + (i % 3) * 2.2f, 1.8f - (i / 3) * 3.2f);
			GameObject frame = Image("OrderFrame" + (i + 1), container);
			GameObject order = Button("OrderObj" + (i + 1), frame);
			OrderScript script = order.AddComponent<OrderScript>();
			// Every slot shares the one timer prefab and the one order-info prefab built just
			// above.
			script._TimerPrefab = timer;
			script._OrderInfoContainer = container;
			script._OrderInfoPrefab = orderInfo;
			script._GamePlayManager = gamePlayScreen;
			manager.OrderArray[i] = order;
		}
	}

	static GameObject TimerPrefab()
	{
		GameObject root = Obj("Timer", null);
		TimerScript timer = root.AddComponent<TimerScript>();
		timer.Message = Text("Message", root, 0, 1);
		Image("TimerBase", root);
		timer._TimerText = Text("TimerText", root);
		// The button sits inside a SpeedUp object, so its path is SpeedUp/SpeedUpBtn.
		Button("SpeedUpBtn", Obj("SpeedUp", root, 0, -1.5f));
		return Engine.MarkAsset(root);
	}

	static GameObject OrderInfoPrefab()
	{
		GameObject root = Obj("OrderInfo", null);
		OrderInfoScript info = root.AddComponent<OrderInfoScript>();
		// Both buttons are at local z -2, in front of the rest of the info.
		info._PlayBtn = Button("PlayBtn", root, 5, -3, -2);
		Button("DeleteBtn", root, 3, -3, -2);
		info._Coin = Text("CoinText", root, 4, 2.5f).gameObject;
		return Engine.MarkAsset(root);
	}

	static void GamePlayScreen(GameObject root, GameObject orderScreen, GameObject mainMenu, GameObject coinPopUp, GameObject recordPopUp, GameObject[] characters)
	{
		GamePlayManagerScript game = root.AddComponent<GamePlayManagerScript>();
		// The achievement script shares the object with the play manager.
		root.AddComponent<AchievementScript>();
		game._OrderScreen = orderScreen;
		game._MainMenu = mainMenu;
		game._CoinPopUpPrefab = coinPopUp;
		game._GameCentrePopUpPrefab = recordPopUp;
		game._CharacterPrefabArray = characters;
		game._BG = Image("BG", root, 0, 0, 5);
		game._GameTitle = Text("GameTitle", root, 0, 4.3f).gameObject;
		game._LevelText = Text("LevelText", root, 7, 4.2f).gameObject;
		// Unlike the other text fields, this one keeps the TextMesh component itself.
		game._CoinText = Text("CoinText", root, -6.2f, 4.2f);
		// The coin image goes in no field of the play manager. Its transform is handed to the move
		// animator below as CoinTransform.
		GameObject coinImage = Image("CoinImage", root, -7, 4.2f, 0, Load("coin"));
		game._PopUpBtn = Button("PopUpBtn", root, -2.29f, -4.34f, -1);
		game._HomeBtn = Button("HomeBtn", root, 7.5f, -4);
		// Reset and Done start hidden, so a tap on either fails until the game shows them.
		game._ResetBtn = Inactive(Button("ResetBtn", root, 5.5f, -4));
		game._DoneBtn = Inactive(Button("DoneBtn", root, 3.5f, -4));
		game._StarBtn = Button("StarBtn", root, 5.5f, 4.2f);
		game._shopBtn = Button("ShopBtn", root, -4.5f, 4.2f);

		// The item scripts here only answer how many items a level unlocks.
		game._Dress = Inactive(Obj("Dress", root)); game._Dress.AddComponent<DressScript>();
		game._Cap = Inactive(Obj("Cap", root)); game._Cap.AddComponent<CapScript>();
		game._Glass = Inactive(Obj("Glass", root)); game._Glass.AddComponent<GlassScript>();
		game._Scarf = Inactive(Obj("Scarf", root)); game._Scarf.AddComponent<ScarfScript>();
		game._Ball = Inactive(Obj("Ball", root)); game._Ball.AddComponent<BallScript>();

		GameObject scroller = Obj("ScrollerPopUp", root, -5, 0, -1.5f);
		scroller.tag = "1";
		game._ScrollerPopUp = scroller;
		ScrollerPopUpManagerScript list = scroller.AddComponent<ScrollerPopUpManagerScript>();
		// The scroller gets the screen's root object, not the GamePlayManagerScript component.
		list._GameManager = root;
		list._PopUpBase = Button("PopUpBase", scroller, 0, 0, 0.5f);
		list._PopUpBase.transform.localScale = new Vector3(3, 8, 1);
		list._DecoratingItemPrefab = DecoratingItemPrefab();
		list._ReffilPopUpPrefab = ReffilPopUpPrefab(coinPopUp);
		string[] categories = { "Dress", "Cap", "Glass", "Scarf", "Gift" };
		string[] icons = { "ShirtBtn", "CapBtn", "GlassBtn", "ScarfBtn", "GiftBtn" };
		// The tabs sit at y 3, 1.5, 0, -1.5 and -3. Their select buttons fill game.BtnArray[0..4],
		// so that array must already have at least five entries.
		for (int i = 0; i < categories.Length; i++)
		{
			GameObject tab = Obj(categories[i] + "Tab", scroller, 2, 3 - i * 1.5f, -0.2f);
			game.BtnArray[i] = Button(categories[i] + "SelectBtn", tab);
			// Only the Cap tab gets an icon image, loaded from Buttons/CapBtn.
			if (i == 1) Image("CapImage", tab, 0, 0, -0.1f, Load("Buttons/" + icons[i]));
		}

		// The same icon names fill the star-rate info's item textures, in category order.
		game._StarInfoPrefab = StarRateInfoPrefab(icons);
		GameObject animator = Obj("MoveAnimator", root);
		game._MoveAnimator = animator;
		BezierMoveAnimation move = animator.AddComponent<BezierMoveAnimation>();
		move._MoveAnimObjPrefab = Engine.MarkAsset(Image("MoveAnimObj", null));
		move._LevelUpPopUpPrefab = Engine.MarkAsset(LevelUpPopUp());
		// The animator and the play manager share the level and coin text objects, so either
		// script's write shows in the same place.
		move._LevelText = game._LevelText;
		move.StarTransform = game._StarBtn.transform;
		move.CoinTransform = coinImage.transform;
		move._Coin = Load("coin");
		move._CoinText = game._CoinText;
	}

	static GameObject DecoratingItemPrefab()
	{
		GameObject root = Obj("DecoratingItem", null);
		// The whole item is drawn at half size. ItemBase sits 0.1 behind the tappable Item, with
		// the use count below it.
		root.transform.localScale = new Vector3(0.5f, 0.5f, 1);
		Button("Item", root);
		Image("ItemBase", root, 0, 0, 0.1f);
		Text("UseCount", root, 1, -0.8f);
		return Engine.MarkAsset(root);
	}

	static GameObject ReffilPopUpPrefab(GameObject coinPopUp)
	{
		GameObject root = Obj("ReffilPopUp", null);
		ReffilPopUpScript refill = root.AddComponent<ReffilPopUpScript>();
		refill._CoinPopUpPrefab = coinPopUp;
		GameObject one = Button("ReffilBtn", root, -1, 0);
		// Both buttons have a child named New Text, so the paths ReffilBtn/New Text and
		// ReffilAllBtn/New Text tell them apart.
		Text("New Text", one, 0, 0.4f);
		refill._Cast = Text("Cast", one, 0, -0.4f);
		GameObject all = Button("ReffilAllBtn", root, 1, 0);
		Text("New Text", all, 0, 0.4f);
		refill._CastAll = Text("CastAll", all, 0, -0.4f);
		return Engine.MarkAsset(root);
	}

	static GameObject StarRateInfoPrefab(string[] icons)
	{
		GameObject root = Obj("StarRateInfoObject", null);
		StarRateInfoScript info = root.AddComponent<StarRateInfoScript>();
		// The loop writes five entries into m_arrayDecorateItem as the component comes with it,
		// without allocating the array.
		for (int i = 0; i < icons.Length; i++) info.m_arrayDecorateItem[i] = Load("Buttons/" + icons[i]);
		info._Base = Image("Base", root);
		// The star row is its own root, not a child of the info object, and is marked as a
		// separate prefab.
		GameObject row = Obj("StarRate", null);
		Texture2D star = Art("Star");
		Image("ItemType", row);
		// The stars sit at x 0.4, 0.8, 1.2, 1.6 and 2.0 with their renderers off. Show lists them
		// without a texture until a script enables them.
		for (int j = 1; j <= 5; j++) Image("Star" + j, row, j * 0.4f, 0, 0, star).GetComponent<Renderer>().enabled = false;
		info._StarRatePrefab = Engine.MarkAsset(row);
		info._GlitterStarPrefab = Engine.MarkAsset(Image("GlitterEffect", null));
		return Engine.MarkAsset(root);
	}

	/// <summary>Dog1 to Dog5: each item child has its script, its renderer off and a default texture.</summary>
	static GameObject Character(int number)
	{
		// Each dog draws the texture loaded as Dog plus its number.
		GameObject root = Image("Dog" + number, null, 0, 0, 0, Load("Dog" + number));
		CharacterManagerScript pet = root.AddComponent<CharacterManagerScript>();
		pet._Dress = Item<DressScript>("Dress", root, "Shirts/shirt_1");
		pet._Cap = Item<CapScript>("Cap", root, "Caps/cap_1");
		pet._Glass = Item<GlassScript>("Glass", root, "Glasses/glass_1");
		pet._Scarf = Item<ScarfScript>("Scarf", root, "Scarfs/scarf_1");
		pet._Ball = Item<BallScript>("Ball", root, "Gifts/gift_1");
		pet._Eye = Image("Eye", root, 0.3f, 0.9f, -0.2f);
		// Open first, blink second.
		pet.m_arrayEyeTexture = new Texture[] { Art("EyeOpen"), Art("EyeBlink") };
		return root;
	}

	static GameObject Item<T>(string name, GameObject parent, string texture) where T : Component
	{
		GameObject go = Image(name, parent, 0, 0, -0.3f, Load(texture));
		// With the renderer off, Show falls back to a GUITexture, finds none, and prints no
		// texture. The item's default art stays unseen until a script turns the renderer on.
		go.GetComponent<Renderer>().enabled = false;
		go.AddComponent<T>();
		return go;
	}

	static GameObject CoinPurchasePopUp()
	{
		GameObject root = PopUp("CoinPurchasePopUp");
		root.AddComponent<CoinPurchasePopUpScript>().Heading = Text("Heading", root, 0, 3);
		// Three buttons share the name CoinBase, at x -2, 0 and 2, tagged 1, 2 and 3. Find returns
		// them in tree order, so CoinBase#1 is the one at -2. The plain name gives the last, the
		// one tagged 3.
		for (int i = 1; i <= 3; i++) Button("CoinBase", root, -4 + i * 2, 0).tag = i.ToString();
		return root;
	}

	static GameObject RecordPopUp()
	{
		GameObject root = PopUp("GameCentrePopUp");
		GamePlayedRecordScript record = root.AddComponent<GamePlayedRecordScript>();
		record._BarMask = Image("BarMask", root, -2, 1);
		// The bar is stretched to 4 by 0.3 and sits left of centre at (-2, 1).
		record._BarMask.transform.localScale = new Vector3(4, 0.3f, 1);
		record._LevelText = Text("LevelText", root, -3, 1);
		record._CurrentStarText = Text("CurrentStarText", root, 3, 1);
		record._MsgTextOrder = Text("MsgTextOrder", root, -2, 0.3f);
		record._OrderServedText = Text("OrderServedText", root, 3, 0.3f);
		record._MsgTextCoin = Text("MsgTextCoin", root, -2, -0.3f);
		record._CoinEarnedText = Text("CoinEarnedText", root, 3, -0.3f);
		record._MsgTextStar = Text("MsgTextStar", root, -2, -0.9f);
		record._StarEarnedText = Text("StarEarnedText", root, 3, -0.9f);
		record._MsgTextReward = Text("MsgTextReward", root, 0, -1.5f);
		// This popup and the level-up popup each get their own six reward slots.
		root.AddComponent<BonusReffilAndCoinScript>().unlockImage = RewardSlots(root);
		return root;
	}

	static GameObject LevelUpPopUp()
	{
		// This has the same front z and full-view background as a PopUp, but a DoneBtn takes the
		// place of CloseBtn.
		GameObject root = Obj("LevelUpPopUp", null, 0, 0, -3);
		Button("OrderTransparentBg", root, 0, 0, 1).transform.localScale = new Vector3(18, 10, 1);
		Button("DoneBtn", root, 0, -3.5f);
		LeveLUpPopUpScript levelUp = root.AddComponent<LeveLUpPopUpScript>();
		levelUp._Title = Text("Title", root, 0, 3.5f);
		levelUp._CongratsText = Text("CongratsText", root, 0, 2.5f);
		levelUp._levelReachMsg = Text("LevelReachMsg", root, -0.5f, 1.5f);
		levelUp._LevelText = Text("LevelText", root, 2, 1.5f);
		levelUp.AchievementText = Text("AchievementText", root, 0, 0);
		root.AddComponent<BonusReffilAndCoinScript>().unlockImage = RewardSlots(root);
		return root;
	}

	static GameObject InfoCreditPopUp()
	{
		GameObject root = PopUp("InfoCreditPopUp");
		InfoCreditPopUpScript about = root.AddComponent<InfoCreditPopUpScript>();
		about._Title = Text("Title", root, 0, 2);
		about._InfoLine1 = Text("InfoLine1", root, 0, 0.5f);
		about._InfoLine2 = Text("InfoLine2", root, 0, -0.5f);
		return root;
	}

	static void SettingPopUp(GameObject root, GameObject languagePopUp)
	{
		SettingPopUpScript settings = root.AddComponent<SettingPopUpScript>();
		// The order is MusicOn, MusicOff, SoundOn, SoundOff. The music button starts on entry 0
		// and the sound button on entry 2.
		settings.textureArray = new Texture[] { Art("MusicOn"), Art("MusicOff"), Art("SoundOn"), Art("SoundOff") };
		settings._MusicBtn = Button("MusicBtn", root, -2, 1.5f, 0, settings.textureArray[0]);
		settings._SoundBtn = Button("SoundEffectBtn", root, 2, 1.5f, 0, settings.textureArray[2]);
		settings.LanguagePopupPrefab = languagePopUp;
		settings.Heading = Text("Heading", root, 0, 3);
		// These labels are children of their buttons, so a tap is made on SalonBtn or LanguageBtn
		// rather than on the label.
		settings.ChangeName = Text("ChangeName", Button("SalonBtn", root, 0, 0));
		settings.Language = Text("Language", Button("LanguageBtn", root, 0, -1.5f));
	}

	static GameObject LanguagePopUp(GameObject settingPopUp)
	{
		GameObject root = PopUp("LanguagePopUp");
		LanguageSelectPopupScript language = root.AddComponent<LanguageSelectPopupScript>();
		language._SettingPopUpPrefab = settingPopUp;
		language.Title = Text("Title", root, 0, 4);
		// The popup's own camera is at local z -10. With the root at -3, that puts it at world z
		// -13.
		language._Camera = Obj("LanguageCamera", root, 0, 0, -10);
		language._Camera.AddComponent<Camera>().orthographicSize = 5;
		Button("TextBase", root, 0, 0, 0.5f).transform.localScale = new Vector3(14, 7, 1);
		language._LanguageBtns = Obj("LanguageBtns", root);
		// The button template is built as a root on layer 9, with a Name label and a Flag image 2
		// units to its left.
		GameObject btn = Button("LanguageButton", null);
		btn.layer = 9;
		Text("Name", btn);
		Image("Flag", btn, -2, 0);
		language.LanguagePrefab = Engine.MarkAsset(btn);
		return root;
	}

	static GameObject VideoAdsPopUp()
	{
		// The item scripts on the root pick the reward; their Start sizes the root to its texture.
		GameObject root = Image("VideoAdsPopUp", null, 0, 0, -4, Load("coin"));
		root.AddComponent<DressScript>();
		root.AddComponent<CapScript>();
		root.AddComponent<GlassScript>();
		root.AddComponent<ScarfScript>();
		root.AddComponent<BallScript>();
		VideoAddsManagerCs video = root.AddComponent<VideoAddsManagerCs>();
		// GUI objects sit at their parent's origin. Show lists them, printing a GUITexture's
		// texture only because they have no renderer.
		video.g_PopUpBg = GUI<GUITexture>("PopUpBg", root).gameObject;
		video.g_LeftScreen = GUI<GUITexture>("LeftScreen", root);
		video.g_RightScreen = GUI<GUITexture>("RightScreen", root);
		video.g_TitleHead = GUI<GUIText>("TitleHead", root);
		video.g_CloseBtn = GUIButton("CloseBtn", root);
		video.g_donebtn = GUI<GUITexture>("DoneBtn", root).gameObject;

		// Each sub-screen starts hidden, together with everything built under it.
		video._BeforeVideoScreen = Inactive(Obj("BeforeVideoScreen", root));
		GUIButton("WatchVideoBtn", video._BeforeVideoScreen);
		video.g_WatchTrailerText = GUI<GUIText>("WatchTrailerText", video._BeforeVideoScreen);
		video.g_RewardText = GUI<GUIText>("RewardText", video._BeforeVideoScreen);
		video.g_OrText = GUI<GUIText>("OrText", video._BeforeVideoScreen);
		video._Reward1 = GUI<GUITexture>("Reward1", video._BeforeVideoScreen).gameObject;
		video._Reward2 = GUI<GUITexture>("Reward2", video._BeforeVideoScreen).gameObject;
		video._Reward1Coin = GUI<GUITexture>("Reward1Coin", video._BeforeVideoScreen).gameObject;
		video._Reward2GiftBox = GUI<GUITexture>("Reward2GiftBox", video._BeforeVideoScreen).gameObject;

		video._ClaimRewardScreen = Inactive(Obj("ClaimRewardScreen", root));
		video._ClaimReward = GUIButton("ClaimReward", video._ClaimRewardScreen);
		video.g_count = GUI<GUIText>("Count", video._ClaimRewardScreen);
		video.g_ClaimRewardText = GUI<GUIText>("ClaimRewardText", video._ClaimRewardScreen);
		video.g_YouGotText = GUI<GUIText>("YouGotText", video._ClaimRewardScreen);
		video.g_GreatTimeText = GUI<GUIText>("GreatTimeText", video._ClaimRewardScreen);
		video.g_ThanksText = GUI<GUIText>("ThanksText", video._ClaimRewardScreen);

		video._AskFriendsScreen = Inactive(Obj("AskFriendsScreen", root));
		GUIButton("AskFriendsButton", video._AskFriendsScreen);
		video.g_AskGiftsFromFriendsText = GUI<GUIText>("AskGiftsFromFriendsText", video._AskFriendsScreen);
		video.g_AskFriendsForGiftTex = GUI<GUIText>("AskFriendsForGiftText", video._AskFriendsScreen);

		video._AfterAllFourVideos = Inactive(Obj("AfterAllFourVideos", root));
		video.g_NextVideoTimerText = GUI<GUIText>("NextVideoTimerText", video._AfterAllFourVideos);
		GUI<GUIText>("TimeHour", video._AfterAllFourVideos);
		GUI<GUIText>("TimeMinutes", video._AfterAllFourVideos);
		GUI<GUIText>("TimeSeconds", video._AfterAllFourVideos);

		video._VideoNotAvailable = Inactive(Obj("VideoNotAvailable", root));
		video.g_NextTrailerText = GUI<GUIText>("NextTrailerText", video._VideoNotAvailable);
		return root;
	}

	/// <summary>A GUITexture button that reports its taps to the GUIItemsManager above it.</summary>
	static GameObject GUIButton(string name, GameObject parent)
	{
		// A tap is passed to the first GUIItemsManager found on this object or any of its parents.
		GameObject go = GUI<GUITexture>(name, parent).gameObject;
		go.AddComponent<GUIItem>();
		return go;
	}
}
