/*
 * Builds the game's objects, wires each manager's fields to the widgets and placeholder data made
 * next to it, and is run again by Application.LoadLevel through Engine.BuildScene. Obj, Ui, Btn,
 * Button and State make named children under a parent, while Blank, Sprites and Clip give empty
 * art and sound. The managers share one object that stays inactive while PublisherManager,
 * BookMarket, TimeManager and the rest are added and given their values, including cross
 * references such as sub2.mainoffImg and gm.engTitleImg. That object is switched on only after the
 * last GameManager field is set. The Admob and SoundManager objects follow the same pattern
 * afterwards.
 */
using System.Collections.Generic;
using Jallator.UIWidgets;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game's scene as the host builds it: the objects and components that the scene holds, with
/// their inspector values. Art and sound are blank placeholders. Each object is filled while it is
/// inactive and then switched on, so that Awake sees its inspector values, as in Unity.
/// </summary>
public static class Scene
{
	/// <summary>Builds the scene; Application.LoadLevel calls it again through Engine.BuildScene.</summary>
	public static void Build(int level)
	{
		// A null parent leaves the canvas at the root; it is active, so children made under it are
		// active in the hierarchy unless created with active false.
		GameObject canvas = Obj("Canvas", null);

		// Title and options (uGUI), with the message boxes that UIManager.Awake finds by name.
		Obj("MessageBox", canvas).AddComponent<MessageBox>();
		Obj("VerticalMessageBox", canvas).AddComponent<MessageBox>();
		GameObject title = Obj("TitleWindow", canvas);
		UIWidget titleWindow = title.AddComponent<UIWidget>();
		// UIWidget.IsVisible needs both this flag and an active object; without it the title would
		// read as hidden, and a first Toggle would set visible instead of closing it.
		titleWindow.visible = true;
		Image titleImg = Ui<Image>("TitleImage", title);
		// This order, Start, Load, Option, Exit, matches ui.uiBtnStrings set further down.
		Button[] uiBtns = { Btn("StartButton", title), Btn("LoadButton", title), Btn("OptionButton", title), Btn("ExitButton", title) };
		Button(title, "StartBtn").AddComponent<StartBtnScript>();
		Button(title, "LoadBtn").AddComponent<LoadButton>();
		// The option window starts off with visible false, so the first UIWidget.Toggle opens it.
		GameObject option = Obj("OptionWindow", canvas, false);
		UIWidget optionWindow = option.AddComponent<UIWidget>();
		ToggleGroup languages = Ui<ToggleGroup>("Languages", option), speeds = Ui<ToggleGroup>("Speeds", option);
		// The starting states are set before the listeners are added further down, so setting isOn
		// here calls neither OptionChangeLang nor SpeedChange.
		Toggle kor = Option("Korean", languages, true), eng = Option("English", languages, false);
		Toggle[] speed = { Option("1", speeds, false), Option("2", speeds, true), Option("3", speeds, false) };

		// Status window, office and the toolbar (EZ GUI).
		GameObject statusWin = Obj("StatusWin", canvas);
		GameObject officeWin = Obj("OfficeWin", canvas);
		GameObject mainBtns = Obj("MainBtns", canvas);
		Button(mainBtns, "OrderBtn").AddComponent<OrderBtnScript>();
		Button(mainBtns, "AdsBtn").AddComponent<AdsBtnScript>();
		Button(mainBtns, "AdminBtn").AddComponent<AdminBtnScript>();
		Button(mainBtns, "InfoBtn").AddComponent<InfoBtnScript>();
		Button(mainBtns, "HelpBtn").AddComponent<HelpBtnScript>();
		Button(mainBtns, "SaveBtn").AddComponent<SaveButton>();
		GameObject storeBtn = Button(mainBtns, "StoreBtn");
		storeBtn.AddComponent<StoreBtnScript>();
		GameObject gotoMain = Button(mainBtns, "MainMenuBtn");
		gotoMain.AddComponent<MainMenuButton>();
		// The sound button is kept in a variable because tm.soundBtn reads its UIStateToggleBtn.
		GameObject soundBtn = State(mainBtns, "SoundBtn", "SoundOn", "SoundOff");
		soundBtn.AddComponent<SoundButton>();
		State(mainBtns, "EffectBtn", "EffectOn", "EffectOff").AddComponent<EffectSoundBtn>();
		State(mainBtns, "AutosaveBtn", "AutosaveOn", "AutosaveOff").AddComponent<AutosaveBtnScript>();
		State(mainBtns, "SpeedBtn", "1xSpeed", "2xSpeed", "3xSpeed").AddComponent<SpeedAdjustBtn>();
		GameObject fax = Obj("Fax", officeWin);
		// Built inactive, so HelpScript.nowHelp, which reads activeSelf, starts false.
		GameObject helpPanel = Obj("HelpPanel", canvas, false);
		Ui<Text>("HelpText", helpPanel).text = "Make books on the lines, deliver the orders at the fax, advertise, and reach the goal in time.";
		GameObject helpPage = Obj("HelpPageBtn", helpPanel);
		helpPage.AddComponent<UIBtnChangePanel>();
		helpPage.AddComponent<ButtonClickSound>();

		// Story, tutorial and ending panels.
		GameObject storyPanel = Obj("StoryPanel", canvas, false);
		storyPanel.AddComponent<UIWidget>();
		GameObject tutoPanel = Obj("TutorialPanel", canvas, false);
		tutoPanel.AddComponent<UIWidget>();
		GameObject endStory = Obj("EndStory", canvas);
		UIPanel endPanel = endStory.AddComponent<UIPanel>();

		// The managers, in the project's script execution order.
		GameObject managers = Obj("GameManager", null, false);
		PublisherManager pm = managers.AddComponent<PublisherManager>();
		// Sprites appends the index to the name, so this gives office10 and office11.
		pm.office1lvImg = Sprites("office1", 2);
		pm.office2lvImg = Sprites("office2", 2);
		pm.office3lvImg = Sprites("office3", 2);
		pm.office4lvImg = Sprites("office4", 2);
		pm.office5lvImg = Sprites("office5", 2);
		pm.faxImg = Blank("fax");
		pm.mainoffImg = Ui<Image>("OfficeImage", officeWin);
		pm.myPub.Name = "Publisher";
		pm.myPub.strCard = StrategyCards();

		BookMarket bm = managers.AddComponent<BookMarket>();
		bm.generalCover = Blank("cover");
		bm.authors = new Author[] {
			Writer("김하늘", BookGenre.novel, 1), Writer("이도윤", BookGenre.economic, 2), Writer("박서연", BookGenre.living, 1),
			Writer("Carl Mendes", BookGenre.naturalS, 3), Writer("최민지", BookGenre.child, 1) };
		// Each Title call gives the serial, names, authors, genre, level, fame stage, pages,
		// colour, price, content index and advance. For the first book a new run of 1000 takes 7 +
		// 240/100 + 1000/5000 = 9 days in SubWindow.MakeDays.
		bm.books = new List<Book> {
			Title(1, "달빛 서점", "Moonlight Bookstore", "김하늘", "Kim Haneul", BookGenre.novel, 1, 0, 240, ColorType.color1, 13000, 420, 1000000),
			Title(2, "돈의 흐름", "The Flow of Money", "이도윤", "Lee Doyun", BookGenre.economic, 2, 1, 320, ColorType.color2, 16000, 500, 2000000),
			Title(3, "작은 정원 가꾸기", "Growing a Small Garden", "박서연", "Park Seoyeon", BookGenre.living, 1, 0, 180, ColorType.fullColor, 15000, 380, 500000),
			Title(4, "별의 역사", "A History of Stars", "Carl Mendes", "Carl Mendes", BookGenre.naturalS, 3, 2, 400, ColorType.color1, 22000, 650, 5000000),
			Title(5, "숲속의 작은 곰", "The Little Bear in the Forest", "최민지", "Choi Minji", BookGenre.child, 1, 0, 48, ColorType.fullColor, 12000, 450, 800000) };
		// Index 3 is the fourth book. Being foreign, CalculBookAverageIndex averages four indices:
		// (650 + 400 + 400 + 650) / 4 = 525. Title copies contentIndex into translationIndex.
		bm.books[3].foreignBook = true;
		bm.books[3].translator = "정유진";
		bm.books[3].translatorEng = "Jung Yujin";
		// A hard cover adds hardCoverCost to each copy in SubWindow.MakeCost.
		bm.books[3].hardCover = true;
		bm.books[4].hardCover = true;

		TimeManager tm = managers.AddComponent<TimeManager>();
		tm.backImg = Ui<Image>("Background", canvas);
		tm.backExams = Sprites("back", 4);
		tm.backExamsPC = Sprites("backPC", 24);
		tm.soundBtn = soundBtn.GetComponent<UIStateToggleBtn>();

		managers.AddComponent<Classes>();

		SubWindow sub = managers.AddComponent<SubWindow>();
		// The list is filled while inactive and switched on only after its invoke target and
		// method name are set. SubWindow.Update then hides it again while openMakeWin is false.
		GameObject listObj = Obj("BookList", canvas, false);
		UIScrollList bookList = listObj.AddComponent<UIScrollList>();
		BookPrefabScript prefab = listObj.AddComponent<BookPrefabScript>();
		prefab.booklist = bookList;
		bookList.scriptWithMethodToInvoke = prefab;
		bookList.methodToInvoke = "SelectedBook";
		listObj.SetActive(true);
		sub.bookList = bookList;

		SubWindow2 sub2 = managers.AddComponent<SubWindow2>();
		sub2.mainoffImg = pm.mainoffImg;
		sub2.subwinSkin = new GUISkin();
		sub2.subwinSkinPC = new GUISkin();
		sub2.subwinStyle = new GUIStyle();
		sub2.objecStyle = new GUIStyle();
		sub2.rewardStyle = new GUIStyle();
		sub2.labelStyle1 = new GUIStyle();
		sub2.labelStyle2 = new GUIStyle();
		sub2.trophyBadgeNone = sub2.appleBadgeNone = sub2.secretBadgeNone = sub2.conqBadgeNone = new Texture2D(4, 4);
		sub2.trophyBadge = sub2.appleBadge = sub2.secretBadge = sub2.conqBadge = new Texture2D(4, 4);

		BookMakeLine bml = managers.AddComponent<BookMakeLine>();
		// Lines run from 1 to 5, so for i = 3 Set fills line3, line3btn, line3Name, line3Day,
		// line3Many, line3Bar and bm3icon.
		for(int i = 1; i <= 5; i++)
		{
			GameObject line = Obj("Line" + i, canvas);
			Button(line, "MakeBook" + i);
			Set(bml, "line" + i, line);
			Set(bml, "line" + i + "btn", Ui<Button>("Line" + i + "Button", line));
			Set(bml, "line" + i + "Name", Ui<Text>("Line" + i + "Name", line));
			Set(bml, "line" + i + "Day", Ui<Text>("Line" + i + "Day", line));
			Set(bml, "line" + i + "Many", Ui<Text>("Line" + i + "Copies", line));
			Set(bml, "line" + i + "Bar", Ui<Image>("Line" + i + "Bar", line));
			Set(bml, "bm" + i + "icon", Ui<Image>("Line" + i + "Icon", line));
		}
		// transform.Find looks up the child by the name given at creation, so MakeBook1 must match
		// the name built in the loop.
		bml.line1.transform.Find("MakeBook1").gameObject.AddComponent<MakeBookBtnScript1>();
		bml.line2.transform.Find("MakeBook2").gameObject.AddComponent<MakeBookBtnScript2>();
		bml.line3.transform.Find("MakeBook3").gameObject.AddComponent<MakeBookBtnScript3>();
		bml.line4.transform.Find("MakeBook4").gameObject.AddComponent<MakeBookBtnScript4>();
		bml.line5.transform.Find("MakeBook5").gameObject.AddComponent<MakeBookBtnScript5>();
		bml.bm1stage = Blank("bm1"); bml.bm2stage = Blank("bm2"); bml.bm3stage = Blank("bm3"); bml.bm4stage = Blank("bm4"); bml.bm5stage = Blank("bm5");
		bml.bm6stage = Blank("bm6"); bml.bm7stage = Blank("bm7"); bml.bm8stage = Blank("bm8"); bml.bm9stage = Blank("bm9"); bml.bmstageTex = Blank("bm");
		bml.seltex = Blank("sel1"); bml.seltex2 = Blank("sel2"); bml.seltex3 = Blank("sel3"); bml.seltex4 = Blank("sel4"); bml.seltex5 = Blank("sel5");
		// One slot for each production line, with index equal to the line number minus one.
		bml.lineday = new int[5];
		bml.linecurday = new int[5];
		bml.linebooks = new Book[5];

		managers.AddComponent<HelpScript>().helpPanel = helpPanel;
		managers.AddComponent<SaveScript>();

		StoryScript story = managers.AddComponent<StoryScript>();
		story.gskin = new GUISkin();
		story.storyStyle1 = new GUIStyle();
		story.storyText = Ui<Text>("StoryText", storyPanel);
		story.nextButton = Obj("StoryNext", storyPanel);
		story.skipButton = Obj("StorySkip", storyPanel);
		story.storyPanels = new GameObject[] { storyPanel };
		story.storyPanelManager = storyPanel;
		story.tutoText = Ui<Text>("TutorialText", tutoPanel);
		story.eztutpanel = tutoPanel;
		story.endStoryPM = endStory;
		story.endPanel = endPanel;
		story.endStoryText = Ui<SpriteText>("EndStoryText", endStory);
		story.NewGameWin = Obj("NewGameWin", canvas, false);
		// The tutorial box offers exactly two options, which MessageBox draws as two buttons of
		// equal width.
		story.tutoMsgBox = new MsgBoxClass { options = new string[] { "Yes", "No" } };

		UIManager ui = managers.AddComponent<UIManager>();
		ui.optionWindow = optionWindow;
		ui.titleWindow = titleWindow;
		ui.korToggle = kor;
		ui.engToggle = eng;
		ui.titleTrans = Ui<RectTransform>("TitleTransform", title);
		ui.uiBtns = uiBtns;
		ui.uiBtnStrings = new string[] { "Start", "Load", "Option", "Exit" };
		ui.titleImg = titleImg;
		ui.engTitleImg = Blank("titleEng");
		ui.korTitleImg = Blank("titleKor");
		ui.BackRight = Ui<Image>("BackRight", officeWin);
		ui.backRightOffices = Sprites("backRight", 3);
		GameObject makeWin = Obj("MakeWindowTitles", canvas);
		ui.BMText = Ui<SpriteText>("BMText", makeWin); ui.MakeQuestion = Ui<SpriteText>("MakeQuestion", makeWin);
		ui.NameTitle = Ui<SpriteText>("NameTitle", makeWin); ui.LevelTitle = Ui<SpriteText>("LevelTitle", makeWin);
		ui.AuthorTitle = Ui<SpriteText>("AuthorTitle", makeWin); ui.GenreTitle = Ui<SpriteText>("GenreTitle", makeWin);
		ui.PageNumTitle = Ui<SpriteText>("PageNumTitle", makeWin); ui.ReqFameTitle = Ui<SpriteText>("ReqFameTitle", makeWin);
		ui.TranslatorTitle = Ui<SpriteText>("TranslatorTitle", makeWin); ui.ContractFeeTitle = Ui<SpriteText>("ContractFeeTitle", makeWin);
		ui.ForeignTitle = Ui<SpriteText>("ForeignTitle", makeWin); ui.contentQTitle = Ui<SpriteText>("ContentQTitle", makeWin);
		ui.SummaryTitle = Ui<SpriteText>("SummaryTitle", makeWin);
		makeWin.SetActive(false);
		ui.bmWin2Obj = makeWin;
		ui.backMoveSpeed = 100;
		// Each pass of foreach gives a fresh loop variable, so every listener hands its own toggle
		// to UIManager; the bool argument is ignored.
		foreach(Toggle toggle in new[] { kor, eng })
		{
			toggle.onValueChanged.AddListener(on => ui.OptionChangeLang(toggle));
		}
		foreach(Toggle toggle in speed)
		{
			toggle.onValueChanged.AddListener(on => ui.SpeedChange(toggle));
		}

		// GameManager is added last on the managers object and then filled with values.
		GameManager gm = managers.AddComponent<GameManager>();
		gm.freeVersion = true;
		gm.canPlayAfterEnd = true;
		gm.turnOnStore = true;
		gm.initialCash = 5000000;
		gm.autoSaveInterval = 10;
		gm.clearReqMonth = 18;
		gm.clearReqDay = 540;
		gm.staffCost = 3000000;
		// The L suffix is needed because 20000000000 exceeds int.MaxValue.
		gm.clearCash = 20000000000L;
		gm.designStaffFameBonus = 5;
		gm.adminStaffManiaBonus = 10;
		gm.bookReqFameInterval = new int[] { 50, 150, 400, 1000 };
		// achieveBool, achieveInt and rewardInt all hold 15 entries.
		gm.achieveBool = new bool[15];
		gm.achieveInt = new int[] { 20, 100, 300, 500, 200, 1000, 2000, 5000, 5, 20, 50, 150, 60, 180, 300 };
		gm.rewardInt = new int[] { 50, 1, 30000000, 0, 50, 20000000, 30, 0, 10000000, 30, 200, 0, 10000000, 50, 0 };
		gm.titleTextImg = Ui<Image>("TitleText", title);
		// GameManager and UIManager share the same two title sprite objects.
		gm.engTitleImg = ui.engTitleImg;
		gm.korTitleImg = ui.korTitleImg;
		gm.saveButtons = mainBtns;
		gm.girlImg = Ui<Image>("Girl", officeWin);
		gm.nightGirlImg = Blank("girlNight");
		gm.girlClosedEye = Sprites("girlClosed", 3);
		gm.girlOpenedEye = Sprites("girlOpened", 3);
		gm.moneyTexEng = Blank("moneyEng");
		gm.moneyTexKor = Blank("moneyKor");
		gm.moneyIcon = Ui<Image>("MoneyIcon", officeWin);
		gm.GotoMainBtn = gotoMain;
		gm.ezStatusWin = Obj("EzStatusWin", canvas);
		gm.statusWin = statusWin;
		gm.officeWin = officeWin;
		gm.playerImg = gm.girlImg.gameObject;
		gm.mainBtns = mainBtns;
		gm.cashText = Ui<Text>("Cash", statusWin);
		gm.monthText = Ui<Text>("Month", statusWin);
		gm.dayText = Ui<Text>("Day", statusWin);
		gm.timeTitleText = Ui<Text>("TimeTitle", statusWin);
		gm.hourText = Ui<Text>("Hour", statusWin);
		gm.booknumText = Ui<Text>("Books", statusWin);
		gm.fameText = Ui<Text>("Fame", statusWin);
		gm.maniaText = Ui<Text>("Mania", statusWin);
		gm.monthcostText = Ui<Text>("MonthlyCost", statusWin);
		// The demo mark is a Text under the canvas with FREE as its text, so Host.Screen lists it;
		// freeVersion is set above.
		gm.demoMark = Ui<Text>("DemoMark", canvas).gameObject;
		gm.demoMark.GetComponent<Text>().text = "FREE";
		gm.storeBtn = storeBtn;
		gm.faxObj = fax;
		gm.faxMoveVal = new Vector3(5, 5, 0);
		// Switching the object on here wakes every manager component on it with all fields already
		// set.
		managers.SetActive(true);

		Obj("MsgWindow", canvas).AddComponent<MsgWindow>();
		GameObject admob = Obj("Admob", null, false);
		// The id is set while the object is inactive, so the ad request made in Start uses it.
		admob.AddComponent<AdmobScript>().interstitialId = "interstitial-test-unit";
		admob.SetActive(true);

		// Sound: the music player, and the audio library that keeps itself across scene loads.
		GameObject sound = Obj("SoundManager", null, false);
		sound.AddComponent<AudioSource>();
		SoundManager sm = sound.AddComponent<SoundManager>();
		sm.gameBGM = new AudioClip[] { Clip("bgm1"), Clip("bgm2") };
		sm.titleBGM = Clip("title");
		sm.pausedBGM = Clip("paused");
		sm.simpleBtnEffect = Clip("simpleBtn"); sm.generalBtnEffect = Clip("generalBtn"); sm.specialBtnEffect = Clip("specialBtn");
		sm.cancelBtnEffect = Clip("cancelBtn"); sm.makeBookBtnEffect = Clip("makeBookBtn"); sm.incLineEffect = Clip("incLine");
		sm.notifyEffect = Clip("notify"); sm.errorEffect = Clip("error"); sm.powerupEffect = Clip("powerup"); sm.magicEffect = Clip("magic");
		sm.gameoverEffect = Clip("gameover"); sm.victoryEffect = Clip("victory"); sm.faxEffect = Clip("fax"); sm.checkoutEffect = Clip("checkout");
		sm.bookmadeEffect = Clip("bookmade"); sm.rewardAchieveEffect = Clip("reward"); sm.deliveryEndEffect = Clip("deliveryEnd");
		sm.saveEffect = Clip("save"); sm.flipRightPage = Clip("flipRight"); sm.flipLeftPage = Clip("flipLeft");
		sound.SetActive(true);
		AudioManager.Instance();
	}

	/// <summary>Sets an inspector field by name, for the fields that come in numbered rows.</summary>
	static void Set(object target, string field, object value)
	{
		// GetField finds only public fields. A name with no match makes GetField return null, and
		// the SetValue call then throws.
		target.GetType().GetField(field).SetValue(target, value);
	}

	/// <summary>
	/// The parent is attached before the active flag is set, and a child made under an inactive
	/// parent stays inactive in the hierarchy until that parent is switched on.
	/// </summary>
	static GameObject Obj(string name, GameObject parent, bool active = true)
	{
		GameObject go = new GameObject(name);
		if(parent != null)
		{
			go.transform.parent = parent.transform;
		}
		go.SetActive(active);
		return go;
	}

	/// <summary>
	/// Ui always makes its own new active object named name, with T as its only added component.
	/// </summary>
	static T Ui<T>(string name, GameObject parent) where T : Component
	{
		return Obj(name, parent).AddComponent<T>();
	}

	/// <summary>A uGUI toggle of a group, in its starting state; its OnValueChanged is wired by the caller.</summary>
	static Toggle Option(string name, ToggleGroup group, bool on)
	{
		// Registering with the group ties the toggle to the group's other options.
		Toggle toggle = Ui<Toggle>(name, group.gameObject);
		toggle.isOn = on;
		group.RegisterToggle(toggle);
		return toggle;
	}

	/// <summary>A uGUI button with its label child.</summary>
	static Button Btn(string name, GameObject parent)
	{
		Button button = Ui<Button>(name, parent);
		// The label's text stays empty, so Host.Screen, which skips empty texts, does not list it.
		Ui<Text>(name + "Label", button.gameObject);
		return button;
	}

	/// <summary>An EZ GUI button; its script is added by the caller.</summary>
	static GameObject Button(GameObject parent, string name)
	{
		GameObject go = Obj(name, parent);
		go.AddComponent<UIButton>();
		return go;
	}

	static GameObject State(GameObject parent, string name, params string[] states)
	{
		GameObject go = Obj(name, parent);
		// The order of the names is the order of the states, so SpeedBtn gives 1xSpeed, 2xSpeed
		// and 3xSpeed.
		go.AddComponent<UIStateToggleBtn>().stateNames = states;
		return go;
	}

	static Sprite Blank(string name)
	{
		// A 4 by 4 texture with a rect covering the whole of it and a pivot at the corner.
		Sprite sprite = Sprite.Create(new Texture2D(4, 4), new Rect(0, 0, 4, 4), Vector2.zero);
		sprite.name = name;
		return sprite;
	}

	static Sprite[] Sprites(string name, int count)
	{
		Sprite[] sprites = new Sprite[count];
		for(int i = 0; i < count; i++)
		{
			// For example, Sprites("back", 4) gives back0 to back3.
			sprites[i] = Blank(name + i);
		}
		return sprites;
	}

	static AudioClip Clip(string name)
	{
		return new AudioClip { name = name };
	}

	static Author Writer(string name, BookGenre genre, int level)
	{
		// Every author gets the same writingTerm of 30.
		return new Author { Name = name, genre = genre, level = level, writingTerm = 30 };
	}

	static Book Title(int serial, string name, string english, string author, string authorEng, BookGenre genre, int level, int fameStage,
		int pages, ColorType color, int price, int content, int advance)
	{
		// averagePrice starts at price, and both design indices are 400. For the first book a home
		// title's average is (420 + 400 + 400) / 3 = 406 by integer division.
		return new Book { serialNum = serial, Name = name, EnglishName = english, authorStr = author, authorStrEng = authorEng, genre = genre,
			bookLevel = level, requiredFameStage = fameStage, pageNum = pages, color = color, price = price, averagePrice = price,
			contentIndex = content, translationIndex = content, coverDesignIndex = 400, bodyDesignIndex = 400, contractFee = advance,
			adType = AdsType.inc, startAdsIndex = 3, summary = english + ": " + GenreName(genre) };
	}

	static string GenreName(BookGenre genre)
	{
		// The genre's enum value is used directly as the index into the English genre table.
		return Classes.GenreEng[(int)genre];
	}

	/// <summary>The eight strategy cards, with the cool and effect times and amounts that SubWindow2's card texts state.</summary>
	static List<StratCard> StrategyCards()
	{
		// The three arrays are read in parallel. Card 2, named Card 3, gets cool 50, effect 20 and
		// amount 50, and SubWindow.CardTwoOn reads that card to halve production days.
		int[] cool = { 60, 60, 50, 30, 20, 70, 100, 50 }, effect = { 30, 30, 20, 0, 0, 30, 50, 20 };
		float[] amount = { 10, 2, 50, 10, 20, 10, 15, 15 };
		List<StratCard> cards = new List<StratCard>();
		for(int i = 0; i < 8; i++)
		{
			// Cards 5 to 7 are paid items, and SubWindow.StoreWin offers them until their paid
			// flag is set.
			cards.Add(new StratCard { num = i, Name = "Card " + (i + 1), korName = "전략 카드 " + (i + 1), coolTime = cool[i], effectTime = effect[i],
				effectAmount = amount[i], paidItem = i >= 5 });
		}
		return cards;
	}
}
