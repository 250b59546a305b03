using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Singleton IMGUI window for the core work: making books (openMakeWin), delivering orders
/// (openOrderWin), advertising (openAdsWin), the item store (openStoreWin) and the popups. OnGUI
/// draws a window while its flag is set; a popup is drawn alone while one shows.
/// </summary>
public class SubWindow : MonoBehaviour
{
	static SubWindow instance = null;

	BookMarket bm;

	GameManager gm;

	[SerializeField]
	public Publisher pub;

	/// <summary>
	/// The make window's book list (EZ GUI). The scene sets it on its own object, with
	/// BookPrefabScript.SelectedBook as the method to invoke. Each item's Data is its index in makeList.
	/// </summary>
	public UIScrollList bookList;

	public bool nowTuto;
	public bool openMakeWin;
	public bool openAdsWin;
	public bool openOrderWin;
	public bool openStoreWin;
	public bool openPopUp;

	/// <summary>
	/// While set, the game clock stands (TimeManager.UpdateTime reads it).
	/// </summary>
	public bool pauseTime;

	/// <summary>
	/// Index of the chosen item of the make list; -1 until one is chosen.
	/// </summary>
	public int chosenOwnBook = -1;

	/// <summary>
	/// Close button placement, in fractions of the screen: x from the windows' right edge, y, width
	/// and height. SubWindow2 copies it in its Start.
	/// </summary>
	public Rect closeBtnRect = new Rect(0.01f, 0.1f, 0.12f, 0.08f);

	/// <summary>
	/// Height of the cover image in SubWindow2's book detail, as a fraction of its window height.
	/// </summary>
	public float imgSpaceAdj = 0.2f;

	#region Tables

	string[] gmstr = new string[55];

	string[] gmKor = new string[]{
		"닫기",//0
		"확인",//1
		"예",//2
		"아니오",//3
		"알림",//4
		"책 만들기 - 라인 ",//5
		"제작",//6
		"목록에서 만들 책을 선택하세요.",//7
		"지금 만들 수 있는 책이 없습니다.",//8
		"인쇄 부수",//9
		"부",//10
		"제작비",//11
		"제작 기간",//12
		"일",//13
		"디자인 직원 할인",//14
		"재판",//15
		"재고",//16
		"자금이 부족합니다.",//17
		"주문 처리",//18
		"배송",//19
		"주문",//20
		"자동배송 켜짐",//21
		"자동배송 꺼짐",//22
		"재고가 부족하여 이 주문을 배송할 수 없습니다.",//23
		"처리할 주문이 없습니다.",//24
		"이번 달 관리 직원이 무료로 자동배송할 수 있는 종수 : ",//25
		"배송 완료 (오늘 마감때 판매 처리)",//26
		"광고 관리",//27
		"광고 실행",//28
		"이번 달 광고 가능한 마케팅 직원 : ",//29
		"이번 달 광고를 맡을 마케팅 직원이 없습니다. 마케팅 직원 1명당 한달에 1권 광고할 수 있습니다.",//30
		"이미 광고중인 책입니다.",//31
		"책의 장르에 맞는 광고입니다. 효과 1.5배",//32
		"의 광고를 시작했습니다.",//33
		"보너스! 광고가 화제가 되어 광고가 끝난 뒤에도 광고지수가 남습니다.",//34
		"아직 출간한 책이 없습니다.",//35
		"아이템 상점",//36
		"구매",//37
		"절판권 1개",//38
		"전략카드 : ",//39
		"결제되지 않았습니다. 아무것도 지급되지 않았습니다.",//40
		"구매가 완료되었습니다.",//41
		"보유 절판권 : ",//42
		"전략카드 효과로 제작기간이 절반입니다.",//43
		"선인세",//44
		"합계",//45
		"광고비",//46
		"광고지수",//47
		"기간",//48
		"계속 플레이",//49
		"타이틀로",//50
		"원",//51
		"광고중",//52
		"이 제작라인은 아직 책을 만드는 중입니다.",//53
		"이 제작라인은 아직 열리지 않았습니다. 편집 직원을 고용하면 제작라인이 늘어납니다.",//54
	};

	string[] gmEng = new string[]{
		"Close",//0
		"OK",//1
		"Yes",//2
		"No",//3
		"Notice",//4
		"Make a book - line ",//5
		"Make",//6
		"Choose a book from the list.",//7
		"No book can be made now.",//8
		"Print run",//9
		" copies",//10
		"Production cost",//11
		"Production time",//12
		" days",//13
		"Design staff discount",//14
		"Reprint",//15
		"Stock",//16
		"Not enough cash.",//17
		"Orders",//18
		"Deliver",//19
		"Order",//20
		"Auto delivery on",//21
		"Auto delivery off",//22
		"Not enough stock to deliver this order.",//23
		"No pending orders.",//24
		"Titles the admin staff can auto-deliver free this month : ",//25
		"Delivered (booked at the day's end)",//26
		"Advertising",//27
		"Run ad",//28
		"Marketing staff free this month : ",//29
		"No marketing staff member is free this month. Each marketing staff member runs one ad a month.",//30
		"This book is already being advertised.",//31
		"This ad suits the book's genre: effect x1.5",//32
		"'s ad started.",//33
		"Bonus! The ad became a hit: the ad index it gave stays after the ad ends.",//34
		"No published book yet.",//35
		"Item store",//36
		"Buy",//37
		"Out-of-print right x1",//38
		"Strategic card : ",//39
		"The purchase was not paid. Nothing was granted.",//40
		"Purchase complete.",//41
		"Out-of-print rights held : ",//42
		"Production time halved by the strategic card.",//43
		"Advance",//44
		"Total",//45
		"Cost",//46
		"Ad index",//47
		"Period",//48
		"Continue playing",//49
		"Back to title",//50
		"",//51
		"On air",//52
		"This production line is still making a book.",//53
		"This production line is not open yet. Hiring an editor adds a line.",//54
	};

	/// <summary>
	/// Production table: won per page of one copy by colour (mono, 2 colour, full colour), the hard
	/// cover and the binding of one copy, and a new book's editing and design fee. Days: 7 for a new
	/// book plus one each 100 pages, 2 for a reprint, plus one each 5000 copies.
	/// </summary>
	int[] pageCost = new int[]{3, 6, 12};
	int hardCoverCost = 1000;
	int bindCost = 300;
	int designCost = 2000000;
	int[] runs = new int[]{1000, 3000, 5000, 10000};

	/// <summary>
	/// Ad table: name, cost, days, ad index increase, and the genres it suits (x1.5 on those).
	/// </summary>
	string[] adNameKor = new string[]{"신문 광고", "잡지 광고", "온라인 광고", "TV 광고"};
	string[] adNameEng = new string[]{"Newspaper ad", "Magazine ad", "Online ad", "TV ad"};
	int[] adCost = new int[]{500000, 1500000, 3000000, 10000000};
	int[] adDays = new int[]{10, 15, 20, 30};
	float[] adIncrease = new float[]{20f, 40f, 60f, 150f};
	BookGenre[][] adGenres = new BookGenre[][]{
		new BookGenre[]{BookGenre.economic, BookGenre.socialS, BookGenre.culturalS, BookGenre.history, BookGenre.selfEdu, BookGenre.government},
		new BookGenre[]{BookGenre.art, BookGenre.travel, BookGenre.living, BookGenre.sports, BookGenre.magazine, BookGenre.cook, BookGenre.health},
		new BookGenre[]{BookGenre.computer, BookGenre.tech, BookGenre.naturalS, BookGenre.foreign, BookGenre.study, BookGenre.textBook, BookGenre.university, BookGenre.dictionary},
		new BookGenre[]{BookGenre.novel, BookGenre.poetry, BookGenre.child, BookGenre.cartoon}
	};
	#endregion

	/// <summary>
	/// The make list: the market books that can be made (the first newCount), then own books to reprint.
	/// </summary>
	List<Book> makeList = new List<Book>();
	int newCount;
	int runChoice;
	int adsBook;
	int adChoice;
	int storeChoice;
	Vector2 orderScroll;

	/// <summary>
	/// Popups waiting to be read, the first one shown. A message already waiting is not added again.
	/// </summary>
	List<string> popMsgs = new List<string>();
	List<PopType> popTypes = new List<PopType>();

	void Awake()
	{
		if (instance == null)
		{
			instance = this;
		}
		else if (instance != null && instance.gameObject != this.gameObject)
			Destroy (this.gameObject);
	}

	public static SubWindow Instance()
	{
		if (instance == null)
		{
			GameObject go = new GameObject("SubWindow");
			go.AddComponent<SubWindow>();
		}
		return instance;
	}

	void Start()
	{
		bm = BookMarket.Instance();
		gm = GameManager.Instance();
		pub = PublisherManager.Instance().myPub;
		SetLang();
	}

	public void SetLang()
	{
		string[] table = GameManager.Instance().lang == Language.Korean ? gmKor : gmEng;
		for (int i = 0; i < table.Length; i++) {
			gmstr [i] = table [i];
		}
	}

	/// <summary>
	/// The list shows only while the make window is open.
	/// </summary>
	void Update()
	{
		if (bookList.gameObject.activeSelf != openMakeWin)
			bookList.gameObject.SetActive(openMakeWin);
	}

	#region Popups

	public void PopupMsgFunc(string msg) { Popup(msg, PopType.justOK); }
	public void PopupMsgGoToMain(string msg) { Popup(msg, PopType.goToMain); }
	public void PopupMsgQuit(string msg) { Popup(msg, PopType.quitCheck); }
	public void PopupEnding(string msg) { Popup(msg, PopType.ending); }

	void Popup(string msg, PopType type)
	{
		if (popMsgs.Contains(msg))
			return;
		popMsgs.Add(msg);
		popTypes.Add(type);
		openPopUp = true;
	}

	void ClosePopup()
	{
		popMsgs.RemoveAt(0);
		popTypes.RemoveAt(0);
		openPopUp = popMsgs.Count > 0;
	}

	void PopWin(int windowID)
	{
		Rect r = PopRect();
		GUI.Label(new Rect(r.width * 0.05f, r.height * 0.15f, r.width * 0.9f, r.height * 0.55f), popMsgs[0]);
		Rect left = new Rect(r.width * 0.1f, r.height * 0.75f, r.width * 0.35f, r.height * 0.18f);
		Rect right = new Rect(r.width * 0.55f, r.height * 0.75f, r.width * 0.35f, r.height * 0.18f);
		Rect middle = new Rect(r.width * 0.325f, r.height * 0.75f, r.width * 0.35f, r.height * 0.18f);
		switch (popTypes[0]) {
		case PopType.goToMain:
			if (Btn(middle, gmstr[1])) {
				ClosePopup();
				gm.ReturnToMain();
			}
			break;
		case PopType.quitCheck:
			if (Btn(left, gmstr[2])) {
				ClosePopup();
				Application.Quit();
			}
			if (Btn(right, gmstr[3]))
				ClosePopup();
			break;
		case PopType.ending:
			if (gm.canPlayAfterEnd && Btn(left, gmstr[49]))
				ClosePopup();
			if (Btn(gm.canPlayAfterEnd ? right : middle, gm.canPlayAfterEnd ? gmstr[50] : gmstr[1])) {
				ClosePopup();
				gm.ReturnToMain();
			}
			break;
		default:
			if (Btn(middle, gmstr[1]))
				ClosePopup();
			break;
		}
	}
	#endregion

	Rect WinRect() { return new Rect(Screen.width * 0.01f, Screen.height * 0.1f, Screen.width * 0.8f, Screen.height * 0.85f); }
	Rect PopRect() { return new Rect(Screen.width * 0.25f, Screen.height * 0.3f, Screen.width * 0.5f, Screen.height * 0.4f); }

	bool Btn(Rect r, string text)
	{
		if (!GUI.Button(r, text))
			return false;
		SoundManager.Instance().Play(SoundManager.Instance().simpleBtnEffect, false);
		return true;
	}

	bool LayoutBtn(string text)
	{
		if (!GUILayout.Button(text))
			return false;
		SoundManager.Instance().Play(SoundManager.Instance().simpleBtnEffect, false);
		return true;
	}

	/// <summary>
	/// The close button sits right of the windows, placed by closeBtnRect as SubWindow2 places its own.
	/// </summary>
	bool CloseBtn()
	{
		Rect w = WinRect();
		return Btn(new Rect(w.x + w.width + Screen.width * closeBtnRect.x, Screen.height * closeBtnRect.y, Screen.width * closeBtnRect.width, Screen.height * closeBtnRect.height), gmstr[0]);
	}

	string Money(long amount) { return gm.ReturnSimpleStr(amount) + gmstr[51]; }

	bool Korean() { return gm.lang == Language.Korean; }

	string GenreName(Book b) { return Korean() ? Classes.Genre[(int)b.genre] : Classes.GenreEng[(int)b.genre]; }

	void OnGUI()
	{
		openPopUp = popMsgs.Count > 0;
		if (openPopUp) {
			GUI.depth = 0;
			GUI.Window(10, PopRect(), PopWin, gmstr[4]);
			return;
		}
		GUI.depth = 1;
		if (openMakeWin) {
			if (CloseBtn())
				openMakeWin = false;
			else
				GUI.Window(1, WinRect(), MakeWin, gmstr[5] + BookMakeLine.Instance().curMakeLine);
		}
		if (openOrderWin) {
			if (CloseBtn())
				openOrderWin = false;
			else
				GUI.Window(2, WinRect(), OrderWin, gmstr[18]);
		}
		if (openAdsWin) {
			if (CloseBtn())
				openAdsWin = false;
			else
				GUI.Window(3, WinRect(), AdsWin, gmstr[27]);
		}
		if (openStoreWin) {
			if (CloseBtn())
				CloseStore();
			else
				GUI.Window(4, WinRect(), StoreWin, gmstr[36]);
		}
	}

	#region Make

	/// <summary>
	/// Sets totalIndex to the average of the book's quality indices (translation only for a foreign book).
	/// </summary>
	public void CalculBookAverageIndex(Book b)
	{
		if (b.foreignBook)
			b.totalIndex = (b.contentIndex + b.coverDesignIndex + b.bodyDesignIndex + b.translationIndex) / 4;
		else
			b.totalIndex = (b.contentIndex + b.coverDesignIndex + b.bodyDesignIndex) / 3;
	}

	/// <summary>
	/// Fills the list: market books (by level) that the fame allows and that are neither published nor
	/// printing, then own books that are not printing or out of print, for a reprint.
	/// </summary>
	public void SetBookMakeList()
	{
		makeList.Clear();
		bookList.ClearList(true);
		foreach (Book b in bm.booksByLevel) {
			if (b.requiredFame <= pub.Fame && !b.printing && !pub.bookList.Exists(own => own.NameReserve == b.NameReserve))
				makeList.Add(b);
		}
		newCount = makeList.Count;
		foreach (Book b in pub.bookList) {
			if (!b.printing && !b.outofPrint)
				makeList.Add(b);
		}
		for (int i = 0; i < makeList.Count; i++) {
			IUIListObject item = bookList.CreateItem(i < newCount ? makeList[i].Name + " (Lv " + makeList[i].bookLevel + ")" : makeList[i].Name + " (" + gmstr[15] + ")");
			item.Data = i;
		}
		chosenOwnBook = -1;
		runChoice = 0;
	}

	long MakeCost(Book b, int run, bool newBook)
	{
		long cost = (long)run * (b.pageNum * pageCost[(int)b.color] + bindCost + (b.hardCover ? hardCoverCost : 0));
		if (newBook)
			cost += designCost - (pub.totalDesignCur > 0 ? gm.designStaffDiscount : 0);
		return cost;
	}

	/// <summary>
	/// Strategy card 2 halves the days while its effect runs.
	/// </summary>
	int MakeDays(Book b, int run, bool newBook)
	{
		int days = (newBook ? 7 + b.pageNum / 100 : 2) + run / 5000;
		return CardTwoOn() ? Mathf.Max(1, days / 2) : days;
	}

	bool CardTwoOn() { return pub.strCard[2].used && !pub.strCard[2].effectEnd; }

	void MakeWin(int windowID)
	{
		Rect w = WinRect();
		if (chosenOwnBook < 0 || chosenOwnBook >= makeList.Count) {
			GUI.Label(new Rect(w.width * 0.1f, w.height * 0.1f, w.width * 0.8f, w.height * 0.1f), makeList.Count == 0 ? gmstr[8] : gmstr[7]);
			return;
		}
		Book b = makeList[chosenOwnBook];
		bool newBook = chosenOwnBook < newCount;

		GUILayout.BeginArea(new Rect(w.width * 0.05f, w.height * 0.06f, w.width * 0.9f, w.height * 0.55f));
		GUILayout.Label(Localizatron.Instance.Translate("Title") + " : " + b.Name + (newBook ? "" : " (" + gmstr[15] + ", " + gmstr[16] + " " + b.publisherStock + gmstr[10] + ")"));
		GUILayout.Label(Localizatron.Instance.Translate("Level") + " : " + b.bookLevel);
		GUILayout.Label(Localizatron.Instance.Translate("Author") + " : " + (Korean() ? b.authorStr : b.authorStrEng));
		GUILayout.Label(Localizatron.Instance.Translate("Genre") + " : " + GenreName(b));
		GUILayout.Label(Localizatron.Instance.Translate("Pages") + " : " + b.pageNum);
		GUILayout.Label(Localizatron.Instance.Translate("Required Fame") + " : " + b.requiredFame);
		GUILayout.Label(Localizatron.Instance.Translate("Translator") + " : " + (Korean() ? b.translator : b.translatorEng));
		GUILayout.Label(Localizatron.Instance.Translate("Advance (Royalty)") + " : " + Money(b.contractFee));
		GUILayout.Label(Localizatron.Instance.Translate("Foreign Book") + " : " + (b.foreignBook ? gmstr[2] : gmstr[3]));
		GUILayout.Label(Localizatron.Instance.Translate("Content Quality") + " : " + b.contentIndex);
		GUILayout.Label(Localizatron.Instance.Translate("Summary") + " : " + b.summary);
		GUILayout.EndArea();

		GUI.Label(new Rect(w.width * 0.05f, w.height * 0.62f, w.width * 0.2f, w.height * 0.06f), gmstr[9]);
		string[] runStr = new string[runs.Length];
		for (int i = 0; i < runs.Length; i++)
			runStr[i] = runs[i] + gmstr[10];
		runChoice = GUI.SelectionGrid(new Rect(w.width * 0.25f, w.height * 0.62f, w.width * 0.7f, w.height * 0.06f), runChoice, runStr, runs.Length);

		int run = runs[runChoice];
		long cost = MakeCost(b, run, newBook);
		int days = MakeDays(b, run, newBook);
		long total = cost + (newBook ? b.contractFee : 0);
		string costStr = gmstr[11] + " : " + Money(cost) + (newBook ? ", " + gmstr[44] + " : " + Money(b.contractFee) : "") + ", " + gmstr[45] + " : " + Money(total);
		if (newBook && pub.totalDesignCur > 0)
			costStr += "  (" + gmstr[14] + " -" + Money(gm.designStaffDiscount) + ")";
		GUI.Label(new Rect(w.width * 0.05f, w.height * 0.7f, w.width * 0.9f, w.height * 0.06f), costStr);
		GUI.Label(new Rect(w.width * 0.05f, w.height * 0.76f, w.width * 0.9f, w.height * 0.06f), gmstr[12] + " : " + days + gmstr[13] + (CardTwoOn() ? "  (" + gmstr[43] + ")" : ""));

		if (Btn(new Rect(w.width * 0.4f, w.height * 0.85f, w.width * 0.2f, w.height * 0.1f), gmstr[6]))
			Make(b, newBook, run, cost, total, days);
	}

	/// <summary>
	/// Refuses a line that is busy or not bought. Pays, marks the book printing and queues it for TimeManager.CheckDaily: a new book with howmany 0
	/// and its run as publisherStock, a reprint with howmany the run.
	/// </summary>
	void Make(Book b, bool newBook, int run, long cost, long total, int days)
	{
		BookMakeLine line = BookMakeLine.Instance();
		bool[] busy = new bool[]{line.line1active, line.line2active, line.line3active, line.line4active, line.line5active};
		bool[] open = new bool[]{true, line.line2bought, line.line3bought, line.line4bought, line.line5bought};
		if (!open[line.curMakeLine - 1] || busy[line.curMakeLine - 1]) {
			PopupMsgFunc(open[line.curMakeLine - 1] ? gmstr[53] : gmstr[54]);
			return;
		}
		if (pub.cash < total) {
			PopupMsgFunc(gmstr[17]);
			return;
		}
		if (newBook && pub.totalDesignCur > 0)
			pub.totalDesignCur--;
		pub.cash -= total;
		pub.bookMakeCost += cost;
		b.printing = true;

		producingB pb = new producingB();
		// CheckDaily counts day down to 0 and finishes on the next day: the copies come in as the line shows 0 days left.
		pb.day = days - 1;
		pb.book = b;
		pb.howmany = newBook ? 0 : run;
		if (newBook)
			b.publisherStock = run;
		bm.producingBooks.Add(pb);

		line.StartMakeR(days, b, newBook ? "new" : "reprint", run);
		openMakeWin = false;
	}
	#endregion

	#region Orders

	/// <summary>
	/// Each book with a pending order (or on auto delivery): its order and stock, Deliver and the auto switch.
	/// </summary>
	void OrderWin(int windowID)
	{
		Rect w = WinRect();
		GUILayout.BeginArea(new Rect(w.width * 0.05f, w.height * 0.06f, w.width * 0.9f, w.height * 0.9f));
		orderScroll = GUILayout.BeginScrollView(orderScroll);
		GUILayout.Label(gmstr[25] + pub.totalAdminCur);
		int shown = 0;
		foreach (Book b in pub.bookList) {
			if (b.pubRecOrder == 0 && !b.autoDealOrder)
				continue;
			shown++;
			GUILayout.Label(b.Name + " - " + gmstr[20] + " : " + b.pubRecOrder + gmstr[10] + ", " + gmstr[16] + " : " + b.publisherStock + gmstr[10]);
			GUILayout.BeginHorizontal();
			if (b.orderDealed && b.dealedAmount > 0)
				GUILayout.Label(gmstr[26]);
			else if (b.pubRecOrder > 0 && LayoutBtn(gmstr[19] + " : " + b.Name))
				Deliver(b);
			if (LayoutBtn((b.autoDealOrder ? gmstr[21] : gmstr[22]) + " : " + b.Name))
				SwitchAuto(b);
			GUILayout.EndHorizontal();
		}
		if (shown == 0)
			GUILayout.Label(gmstr[24]);
		GUILayout.EndScrollView();
		GUILayout.EndArea();
	}

	/// <summary>
	/// Pays the delivery fee now; PublisherManager.DailyOrderCheck books the sale at the day's end.
	/// </summary>
	void Deliver(Book b)
	{
		if (b.publisherStock < b.pubRecOrder) {
			PopupMsgFunc(gmstr[23]);
			return;
		}
		b.dealedAmount = b.pubRecOrder;
		b.orderDealed = true;
		PublisherManager.Instance().DeliveryProcess(b);
	}

	/// <summary>
	/// Switching on takes one of the titles the admin staff handle this month (pub.totalAdminCur);
	/// with none left, DeliveryProcessM charges the per-copy fee.
	/// </summary>
	void SwitchAuto(Book b)
	{
		b.autoDealOrder = !b.autoDealOrder;
		if (b.autoDealOrder && pub.totalAdminCur > 0)
			pub.totalAdminCur--;
	}
	#endregion

	#region Ads

	bool Suits(int ad, BookGenre genre) { return System.Array.IndexOf(adGenres[ad], genre) >= 0; }

	void AdsWin(int windowID)
	{
		Rect w = WinRect();
		if (pub.bookList.Count == 0) {
			GUI.Label(new Rect(w.width * 0.1f, w.height * 0.1f, w.width * 0.8f, w.height * 0.1f), gmstr[35]);
			return;
		}
		string[] names = pub.bookList.ConvertAll(b => b.advertised ? b.Name + " (" + gmstr[52] + ")" : b.Name).ToArray();
		adsBook = GUI.SelectionGrid(new Rect(w.width * 0.05f, w.height * 0.06f, w.width * 0.9f, w.height * 0.3f), adsBook, names, 3);

		string[] ads = new string[adCost.Length];
		for (int i = 0; i < ads.Length; i++)
			ads[i] = (Korean() ? adNameKor[i] : adNameEng[i]) + "\n" + gmstr[46] + " " + Money(adCost[i]) + ", " + gmstr[48] + " " + adDays[i] + gmstr[13] + ", " + gmstr[47] + " +" + adIncrease[i];
		adChoice = GUI.SelectionGrid(new Rect(w.width * 0.05f, w.height * 0.4f, w.width * 0.9f, w.height * 0.25f), adChoice, ads, 2);

		Book book = pub.bookList[adsBook];
		GUI.Label(new Rect(w.width * 0.05f, w.height * 0.67f, w.width * 0.9f, w.height * 0.06f), Localizatron.Instance.Translate("Genre") + " : " + GenreName(book) + (Suits(adChoice, book.genre) ? "  - " + gmstr[32] : ""));
		GUI.Label(new Rect(w.width * 0.05f, w.height * 0.74f, w.width * 0.9f, w.height * 0.06f), gmstr[29] + pub.totalSalesCur);

		if (Btn(new Rect(w.width * 0.4f, w.height * 0.85f, w.width * 0.2f, w.height * 0.1f), gmstr[28]))
			RunAd(book, adChoice);
	}

	/// <summary>
	/// TimeManager.CheckDaily counts adsDay down and then takes increaseAmt back; a bonus boost stays.
	/// </summary>
	void RunAd(Book b, int ad)
	{
		if (b.advertised) {
			PopupMsgFunc(gmstr[31]);
			return;
		}
		if (pub.totalSalesCur <= 0) {
			PopupMsgFunc(gmstr[30]);
			return;
		}
		if (pub.cash < adCost[ad]) {
			PopupMsgFunc(gmstr[17]);
			return;
		}
		pub.cash -= adCost[ad];
		pub.adsCostTotal += adCost[ad];
		pub.totalSalesCur--;
		pub.totalAdsCur++;

		b.advertised = true;
		b.adsDay = adDays[ad];
		b.increaseAmt = adIncrease[ad] * (Suits(ad, b.genre) ? 1.5f : 1f);
		b.adsIndex += b.increaseAmt;
		b.adsNums++;
		string msg = b.Name + gmstr[33];
		if (Random.Range(0, 100) < gm.adsBonusBoostProb) {
			b.adsIndex += b.increaseAmt;
			msg += "\n" + gmstr[34];
		}
		openAdsWin = false;
		PopupMsgFunc(msg);
	}
	#endregion

	#region Store

	public void SetEzStore()
	{
		openStoreWin = true;
		storeChoice = 0;
	}

	public void CloseStore()
	{
		openStoreWin = false;
	}

	/// <summary>
	/// Item 0 is an out-of-print right; then the paid strategy cards not yet paid. Billing decides.
	/// </summary>
	void StoreWin(int windowID)
	{
		Rect w = WinRect();
		List<StratCard> cards = pub.strCard.FindAll(c => c.paidItem && !c.paid);
		string[] items = new string[cards.Count + 1];
		items[0] = gmstr[38];
		for (int i = 0; i < cards.Count; i++)
			items[i + 1] = gmstr[39] + (Korean() ? cards[i].korName : cards[i].Name);
		if (storeChoice >= items.Length)
			storeChoice = 0;

		GUI.Label(new Rect(w.width * 0.05f, w.height * 0.06f, w.width * 0.9f, w.height * 0.06f), gmstr[42] + gm.opRights);
		storeChoice = GUI.SelectionGrid(new Rect(w.width * 0.05f, w.height * 0.15f, w.width * 0.9f, w.height * 0.6f), storeChoice, items, 2);

		if (Btn(new Rect(w.width * 0.4f, w.height * 0.85f, w.width * 0.2f, w.height * 0.1f), gmstr[37])) {
			if (!Billing.BillingService.Purchase(storeChoice == 0 ? "outofprint" : "strategycard" + cards[storeChoice - 1].num)) {
				PopupMsgFunc(gmstr[40]);
				return;
			}
			if (storeChoice == 0) {
				gm.opRights++;
				PlayerPrefs.SetInt("outofprint", gm.opRights);
			}
			else
				cards[storeChoice - 1].paid = true;
			PopupMsgFunc(gmstr[41]);
		}
	}
	#endregion
}
