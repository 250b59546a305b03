/*
 * Runs the daily book market. SetBooks prepares each catalogue book through BookSetting, which
 * derives level-scaled ad limits and stage points, and then calls the setup in Classes,
 * TimeManager and PublisherManager. At game hour 9 each morning, Update turns the player
 * publisher's books into orders with MarketOrders, which makes one BookContentProcess roll per
 * whole ad point. StoreSales then sells those orders from store stock and passes the sold count to
 * CheckStock, CheckMania and AddFame. Reorders gather in dailyOrderBooks and are reported once,
 * then cleared, by ShowDailyOrderMsg.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using Polenter.Serialization;

/// <summary>
/// Scene singleton reached through Instance(); its inspector fields tune ad limits, reorder stages
/// and mania odds.
/// </summary>
public class BookMarket : MonoBehaviour {

	/// <summary>
	/// The first Awake claims this; a later BookMarket on another GameObject destroys that
	/// GameObject.
	/// </summary>
	private static BookMarket instance;

	private Author auth;

	public Author[] authors;

	private Author someAu = new Author();

	private string[] bnames = { 
		"asdfasdf", 
		"안녕하세요.", 
		"화폐전쟁", 
		"secret", 
		"실패하는 사람들의 7가지 습관", 
		"다빈치", 
		"미스터리 메써드", 
		"육체개조훈련",
		"Unity3d 게임엔진", 
		"람타", 
		"요요"
	};

	public List<producingB> producingBooks = new List<producingB>();

	/// <summary>
	/// Subtracted from the mania threshold in CheckMania, together with maniaSameGenreUp, so larger
	/// values make mania gains likelier.
	/// </summary>
	public int maniaProbUp;
	public int maniaSameGenreUp;

	/// <summary>
	/// Catalogue prepared by SetBooks; BookLevelList and SetBookImage read from it.
	/// </summary>
	public List<Book> books = new List<Book>();

	[HideInInspector]
	public List<Book> booksByLevel = new List<Book>();

	[HideInInspector]
	[SerializeField]
	public List<Book> availableBooks = new List<Book>();

	public List<Author> aut = new List<Author>();

	public List<Book> foreignBooks = new List<Book>();

	/// <summary>
	/// Base values for a level-1 book; BookSetting raises each by levelAdj percent for every level
	/// above 1.
	/// </summary>
	public float nochangeAds = 20f;
	/// <summary>
	/// With 30, a level-3 book gets 1 + 0.6 = 1.6 times each base value, so maxAds 500 becomes 800.
	/// </summary>
	public float levelAdj = 30;
	public float miniAds = 1f;
	public float maxAds = 500f;
	public float natuAds = 10f;

	public float adsBoostRate = 0.3f;

	/// <summary>
	/// Cumulative store sales above this and below orderStage3Point put a book in order stage 2;
	/// sales at or above orderStage3Point put it in stage 3.
	/// </summary>
	public int orderStage2Point = 500;

	public int orderStage3Point = 2000;

	[SerializeField]
	public Publisher pub;

	/// <summary>
	/// Books reordered during today's pass, in the order Reorder added them.
	/// </summary>
	public List<Book> dailyOrderBooks = new List<Book>();

	/// <summary>
	/// Running totals for the daily order message, set back to zero after each report.
	/// </summary>
	int dailyOrderNum = 0;
	int dailyOrderSort = 0;

	public Sprite generalCover;

	void Awake()
	{
		if (instance == null)
		{
			instance = this;
		}
		else if (instance != null && instance.gameObject != this.gameObject)
		{
			Destroy(this.gameObject);
		}           
	}

	/// <summary>
	/// AddComponent runs the new component's Awake at once, so instance is already set when this
	/// returns.
	/// </summary>
	public static BookMarket Instance()
	{
		if (!instance)
		{
			GameObject container = new GameObject("BookMarket");
			container.AddComponent<BookMarket>();
		}
		return instance;
	}
		
	/// <summary>
	/// Switches catalogue names between NameReserve and EnglishName. It relies on SetBooks having
	/// filled NameReserve, and any other language leaves the names unchanged.
	/// </summary>
	public void SetBooksAsLang()
	{
		for (int i = 0; i < books.Count; i++) {
			if (GameManager.Instance().lang == Language.Korean) {
				books[i].Name = books[i].NameReserve;
			} else if (GameManager.Instance().lang == Language.English) {
				books[i].Name = books[i].EnglishName;
			}
		}
	}

	public void SetBooks()
	{
		for (int i = 0; i < books.Count; i++) {
			
			// Saved first because BookSetting replaces Name with EnglishName in English mode.
			books[i].NameReserve = books[i].Name;

			BookSetting (books[i]);
			SubWindow.Instance ().CalculBookAverageIndex (books[i]);
		}
	
		// The publisher-wide setup steps run only after every book has its derived values.
		Classes.Instance().SetupInitial ();

		TimeManager.Instance ().CalculPubAverageIndex ();

		PublisherManager.Instance ().CalculMonthlyCost ();
		SetGenre();
	}

	/// <summary>
	/// Copies both cover sprites from the catalogue book with a matching EnglishName. With no
	/// match, nothing changes; with several matches, the last one wins.
	/// </summary>
	public void SetBookImage(Book receivedBook)
	{
		foreach (Book book in books)
		{
			if (receivedBook.EnglishName == book.EnglishName)
			{
				receivedBook.coverImage = book.coverImage;
				receivedBook.coverImageEng = book.coverImageEng;
			}
		}
	}

	public void BookSetting(Book b)
	{		
		if(GameManager.Instance().lang == Language.Korean){
			b.genreStr = Classes.Genre [(int)b.genre];
			b.colorStr = Classes.colorString [(int)b.color];
		}else if(GameManager.Instance().lang == Language.English){
			b.genreStr = Classes.GenreEng [(int)b.genre];
			b.colorStr = Classes.colorStringEng [(int)b.color];
			b.Name = b.EnglishName;
		}
		b.releaseDay = TimeManager.Instance().gameDayRecord;
		b.supplyRatio = pub.shareRatio;
		// 선계약 출판에서 안 넣어준 바람에, 출판사측에서 이 때 계약 비용 남은 거를 채워 넣어야 함.
		b.contractFeeRemaining = b.contractFee;

		// Example: miniAds 1, levelAdj 30 and bookLevel 4 give 1 + 1 × 90 × 0.01 = 1.9.
		b.minimumAds = this.miniAds + this.miniAds * (this.levelAdj * (b.bookLevel-1)) * 0.01f;
		b.maxAdsIndex = this.maxAds + this.maxAds * (this.levelAdj * (b.bookLevel-1)) * 0.01f;
		b.naturalAdsLimit = this.natuAds + this.natuAds * (this.levelAdj * (b.bookLevel-1)) * 0.01f;
		b.nochanAds = this.nochangeAds + this.nochangeAds * (this.levelAdj * (b.bookLevel-1)) * 0.01f;

		// A preset nonzero stage point is kept; zero means it is derived from the level and
		// GameManager's general value.
		if (b.stage2Point == 0)
		{
			b.stage2Point = (int)(b.bookLevel * GameManager.Instance().genStage2Point);
		}
		if (b.stage3Point == 0)
		{
			b.stage3Point = (int)(b.bookLevel * GameManager.Instance().genStage3Point);
		}

		// Stages 0 and 1 need no fame; stage 2 reads entry 0 of bookReqFameInterval, stage 3 reads
		// entry 1, and so on.
		if (b.requiredFameStage >= 2) {
			b.requiredFame = GameManager.Instance ().bookReqFameInterval [b.requiredFameStage - 2];
		} else {
			b.requiredFame = 0;
		}

		b.adsIndex = b.startAdsIndex + b.minimumAds;

		// This runs after the scaling above, so a book stored at level 0 first gets level-0 values
		// (maxAdsIndex 350 from 500) and only then becomes level 1.
		if (b.bookLevel == 0) {
			b.bookLevel = 1;
		}

		// A book without its own cover uses the shared generalCover.
		if (b.coverImage == null)
		{
			b.coverImage = generalCover;
		}

	}

	/// <summary>
	/// The genre and color enum values index the Classes label arrays directly, so they must stay
	/// within those arrays' lengths.
	/// </summary>
	public void SetGenre()
	{
		// 이건 불러온 장르를 한글/영문에 맞춰 다시 만지는 뭐시기임
		foreach (Book book in pub.bookList)
		{
			if (GameManager.Instance().lang == Language.Korean)
			{
				book.genreStr = Classes.Genre[(int)book.genre];
				book.colorStr = Classes.colorString[(int)book.color];
			}
			else if (GameManager.Instance().lang == Language.English)
			{
				book.genreStr = Classes.GenreEng[(int)book.genre];
				book.colorStr = Classes.colorStringEng[(int)book.color];
			}
		}
		foreach (Book book in books)
		{
			if (GameManager.Instance().lang == Language.Korean)
			{
				book.genreStr = Classes.Genre[(int)book.genre];
				book.colorStr = Classes.colorString[(int)book.color];
			}
			else if (GameManager.Instance().lang == Language.English)
			{
				book.genreStr = Classes.GenreEng[(int)book.genre];
				book.colorStr = Classes.colorStringEng[(int)book.color];
			}
		}
	}

	// Use this for initialization
	void Start () {
		// Replaces pub with the publisher held by PublisherManager when the scene starts.
		pub = PublisherManager.Instance ().myPub;

		BookLevelList ();
	}

	/// <summary>
	/// For i from 1 to 11 it takes books of level 12 - i, so level 11 comes first and books keep
	/// catalogue order within a level. Each call appends without clearing.
	/// </summary>
	public void BookLevelList()
	{
		for (int i = 1; i <= 11; i++) 
		{
			for (int j = 0; j < books.Count; j++) 
			{
				if (books [j].bookLevel == (12 - i)) {
					booksByLevel.Add (books [j]);
				}
			}
		}
		Debug.Log ("Book ordering finished");
	}

	// Update is called once per frame
	bool checkbool = false;

	/// <summary>
	/// checkbool lets the order pass run once during hour 9 and is cleared in hour 10, so the next
	/// morning can run again.
	/// </summary>
	void Update () {
		if (TimeManager.gameMorningFlag) {
			if (TimeManager.Instance ().gameHour == 9) {
				if (!checkbool) {
					checkbool = true;
					foreach (Book book in PublisherManager.Instance ().myPub.bookList) {
						// A book's first pass adds startOrder to the rolled orders whether or not
						// it is out of print. Later passes roll only for books in print, so an
						// out-of-print book keeps its earlier orderDaily.
						if (!book.firstOrder) {
							// 첫 주문이 들어왔으면 해당 도서 도서 관계자들은 인지하기 시작한다.
							book.orderDaily = MarketOrders (book) + book.startOrder;
							book.firstOrder = true;
						} else {
							if (!book.outofPrint) {
								book.orderDaily = MarketOrders (book);
							}
						}

						if (!book.outofPrint) {
							// Records today's orders under the day number; StoreSales then
							// overwrites the same key with the units actually sold.
							book.DailySalesBS [TimeManager.Instance ().gameDayRecord] = book.orderDaily;
							StoreSales (book);
						}

						Debug.Log (book.Name + " 's received order's volume is " + book.orderDaily);
						Debug.Log (book.Name + " 's bookstore's stock is " + book.storeStock);
					}

					// Runs after every book so that one message covers all of this pass's
					// reorders.
					ShowDailyOrderMsg ();

				}
			}
			if (TimeManager.Instance ().gameHour == 10) {
				if (checkbool) {
					checkbool = false;
				}
			}
		}
	}	

	/// <summary>
	/// Sums reorder quantities and counts books; reorders of 12 and 30 report the first book's 12
	/// inside a total of 2 kinds and 42 copies. Totals and the list are cleared even when nothing
	/// was reordered.
	/// </summary>
	public void ShowDailyOrderMsg()
	{
		foreach (Book book in dailyOrderBooks) 
		{
			dailyOrderNum += book.reorderNum;
			dailyOrderSort++;
		}
		if (dailyOrderBooks.Count != 0) {
			if (GameManager.Instance().lang == Language.Korean) {
				MsgWindow.SystemMsg (dailyOrderBooks [0].Name + ", " + dailyOrderBooks [0].reorderNum + "권 포함 총 " +
				dailyOrderSort + "종, " + dailyOrderNum + "권의  주문이 들어왔습니다." , msgType.order);
			} else if (GameManager.Instance().lang == Language.English) {
				MsgWindow.SystemMsg (dailyOrderBooks [0].Name + ", " + dailyOrderBooks [0].reorderNum + " copies and total " +
					dailyOrderSort + " kinds, " + dailyOrderNum + " copies orders are received." , msgType.order);
			}
		}

		dailyOrderNum = 0;
		dailyOrderSort = 0;

		dailyOrderBooks.Clear ();
	}

	// 이거는 매일 판매시키는 코드인데 서점에서 나갔짢아
	public void StoreSales(Book b)
	{
		// Stock never goes below zero. With storeStock 5 and orderDaily 8, 5 copies are sold,
		// stock becomes 0 and orderLeft grows by 3.
		if (b.storeStock >= b.orderDaily) {
			b.storeStock -= b.orderDaily;
			b.salesVolDaily = b.orderDaily;
			b.salesVol += b.salesVolDaily;       // 누적
		} else {
			int deficit = b.orderDaily - b.storeStock;
			b.salesVolDaily = b.storeStock;
			b.salesVol += b.salesVolDaily;
			b.storeStock = 0;

			b.orderLeft += deficit;
		}

		// The tests are strict at the lower bound, so sales of exactly orderStage2Point leave the
		// stage unchanged.
		if (b.salesVol > orderStage2Point && b.salesVol < orderStage3Point) {
			b.orderStage = 2;
		}
		if (b.salesVol >= orderStage3Point) {
			b.orderStage = 3;
		}

		PublisherManager.Instance ().myPub.bookSaleUntilNow += b.salesVolDaily;

		PublisherManager.Instance ().myPub.bookSaleVolDay += b.salesVolDaily;
		b.DailySalesBS [TimeManager.Instance ().gameDayRecord] = b.salesVolDaily;

		b.salesVolBSMonth += b.salesVolDaily;

		// CheckStock must see the reduced stock and any shortfall just added to orderLeft.
		CheckStock (b);

		CheckMania(b);

		AddFame (b);
	}

	/// <summary>
	/// Remainders carried between calls; bar4 is one counter shared by all authors.
	/// </summary>
	int bar3, bar4;
	/// <summary>
	/// Publisher fame rises by 1 per 1000 units, with the rest carried in bar3. For example, bar3
	/// 900 plus 250 sold gives 1150, so Fame goes up by 1 and bar3 becomes 150. No gain is added
	/// once Fame is over 1000.
	/// </summary>
	public void AddFame(Book b)
	{
		if (PublisherManager.Instance ().myPub.Fame <= 1000) {
			bar3 += b.salesVolDaily;
			while (bar3 > 1000) {
				pub.Fame++;
				bar3 -= 1000;
			}
		}
		// Authors are matched by display name, and every author with that name gains fame.
		foreach (Author a in authors) {
			// 작가 인기도 올리기
			if (b.authorStr == a.Name) {
				if (a.Fame <= 1000) {
					bar4 += b.salesVolDaily;
					while (bar4 > 300) {
						a.Fame++;
						bar4 -= 300;
					}
				}
			}
		}

	}

	/// <summary>
	/// bar1 carries sales toward the next 100-unit mania check, and cnum1 counts the checks still
	/// to roll.
	/// </summary>
	int bar1, bar2, cnum1, cnum2;
	/// <summary>
	/// Each full 100 units sold gives one roll, and a roll above the threshold adds one mania. With
	/// averageBookIndex 700 and no bonuses, the threshold is 80 - (70 - 50) / 2 = 70, so rolls
	/// 71–99 succeed, 29 in 100.
	/// </summary>
	public void CheckMania(Book b)
	{
		bar1 += b.salesVolDaily;

		while (bar1 > 100) {
			cnum1++;
			bar1 -= 100;
		}

		while (cnum1 > 0) {
			int roll = UnityEngine.Random.Range (0, 100);
			int average = 80 - (PublisherManager.Instance ().myPub.averageBookIndex / 10 - 50) / 2;
			average -= this.maniaProbUp;
			average -= this.maniaSameGenreUp;

			// Admin staff cut the threshold by bonus × staff count percent of itself; a bonus of 2
			// with 5 staff removes 10%.
			average -= (int)(average * GameManager.Instance ().adminStaffManiaBonus * PublisherManager.Instance ().myPub.adminStaffNum * 0.01f);

			// With a floor of 5, at most 94 in 100 rolls can succeed.
			if (average < 5) {
				average = 5;
			}

			if (roll > average) {
				PublisherManager.Instance ().myPub.mania++;
			}
			cnum1--;
		}

	}

	/// <summary>
	/// Reorders when stock no longer covers the unmet orders plus 1, 3 or 5 days of orders for
	/// stages 1, 2 or 3. When reorderNow is set, only orderLeft is reordered. A stage outside 1–3
	/// never reorders here.
	/// </summary>
	public void CheckStock(Book b)
	{
		if (!b.reorderNow) {
				switch (b.orderStage) {
				case 1:
					// Example: orderLeft 0 and orderDaily 10 trigger a reorder at stock 10 or
					// less, for 20 copies.
					if (b.storeStock <= b.orderLeft + b.orderDaily) {
						Reorder (b, 1);
					}

					break;
				case 2:
					if (b.storeStock <= b.orderLeft + b.orderDaily * 3) {
						Reorder (b, 2);
					}
					break;
				case 3:
					if (b.storeStock <= b.orderLeft + b.orderDaily * 5) {
						Reorder (b, 3);
					}
					break;
				}
		} else {
			Reorder (b, 0);
		}
	}	// 재주문 필요 여부

	/// <summary>
	/// The quantity is orderLeft plus 2, 6 or 10 days of orders for stages 1–3, or orderLeft alone
	/// for stage 0. For example, stage 2 with orderLeft 4 and orderDaily 10 orders 64.
	/// </summary>
	public void Reorder(Book b, int stage)
	{
		// A delivery made before this order is still booked at the day's end.
		if (b.dealedAmount == 0)
			b.orderDealed = false;

		switch (stage)
		{
		case 0: b.reorderNum = b.orderLeft; break;
		case 1: b.reorderNum = (b.orderLeft + (b.orderDaily*2)); 
			break;
		case 2: b.reorderNum = (b.orderLeft + (b.orderDaily*6)); 
			break;
		case 3: b.reorderNum = (b.orderLeft + (b.orderDaily*10));
			break;
		}
		// A zero quantity changes nothing and adds no message entry; otherwise the unmet orders
		// move into pubRecOrder.
		if (b.reorderNum != 0) {
			b.pubRecOrder += b.reorderNum;
			b.orderLeft = 0;

			GameManager.Instance ().OrderRecEffect ();
	
			dailyOrderBooks.Add (b);
		}
	}

	/// <summary>
	/// Fractional ad remainder shared by every book, so one book's fraction can give another book
	/// an extra roll.
	/// </summary>
	float remainF = 0;

	/// <summary>
	/// Each whole ad point gives one customer roll, and fractions collect in remainF until they
	/// exceed 1. For example, adsIndex 12.6 with remainF 0.5 gives 13 rolls and leaves remainF at
	/// 0.1.
	/// </summary>
	public int MarketOrders(Book target)
	{
		// A supply ratio under 70 grows the ad index every day and over 70 shrinks it: a ratio of
		// 60 gives +5% a day, compounding. As with the daily ad growth, it stops at maxAdsIndex.
		float plusFrac = (70 - target.supplyRatio) * 0.005f;

		// Shrinking always applies, but growth happens only below maxAdsIndex, so the index can
		// pass the cap by one day's growth.
		if (plusFrac < 0 || target.adsIndex < target.maxAdsIndex)
			target.adsIndex += (target.adsIndex * plusFrac);

		int adsInt = Mathf.FloorToInt(target.adsIndex);
		remainF += target.adsIndex - adsInt;

		if (remainF > 1) {
			adsInt += 1;
			remainF -= 1;
		}
		int ordered = 0;

			for(int i = 0; i < adsInt; i++) {
			if (BookContentProcess (target)) {
					ordered++;
				}
			}

		return ordered;
	}

	/// <summary>
	/// prob weights publisher fame, author fame, content, design and special indexes. Foreign books
	/// split content into 0.3 content plus 0.15 translation, where other books use 0.45 content. An
	/// unmatched author name falls back to the default someAu.
	/// </summary>
	public bool BookContentProcess(Book target)
	{
		int prob = 0;
		int roll = UnityEngine.Random.Range (0, 100);
		Author au = System.Array.Find (authors, a => a.Name == target.authorStr) ?? someAu;
		if (target.foreignBook) {
			prob = (int)(PublisherManager.Instance ().myPub.Fame * 0.15f) + (int)(au.Fame * 0.15f) + (int)(target.contentIndex * 0.3f) + (int)(target.translationIndex * 0.15f) + 
				(int)(target.coverDesignIndex * 0.15f) + (int)(target.bodyDesignIndex * 0.1f) + target.specialIndex;
		} else {
			prob = (int)(PublisherManager.Instance ().myPub.Fame * 0.15f) + (int)(au.Fame * 0.15f) + (int)(target.contentIndex * 0.45f) +  
				(int)(target.coverDesignIndex * 0.15f) + (int)(target.bodyDesignIndex * 0.1f) + target.specialIndex;
		}

		// Percent below the average price: price 10000 against an average of 12000 gives 16, and
		// 14000 gives -16. averagePrice must be nonzero.
		int priceProb = (((target.averagePrice - target.price) * 100) / target.averagePrice);

		int pricePropFinal = 0;

		int designProb = (int)(prob * 0.1f);

		// A discount adds half its percent, while a higher price subtracts its full percent,
		// softened when designProb is over 50. For example, -20 with designProb 70 becomes -20 +
		// 20 × 20 / 100 = -16.
		if (priceProb > 0) {
			pricePropFinal = priceProb / 2;
		} else if (priceProb < 0){
			if (designProb <= 50) {
				pricePropFinal = priceProb;
			} else {
				pricePropFinal = priceProb + Mathf.Abs(priceProb) * (designProb - 50) / 100;
			}
		}

		int chance = pricePropFinal + designProb ;
		// Any negative chance becomes 5 rather than 0.
		if (chance > 100) {
			chance = 100;
		} else if (chance < 0) {
			chance = 5;
		}

		// 컨텐츠 사는 확률
		int rate = (int)(chance * contentNum);

		// With chance 100 the rate is 80, and a roll of 0-80 passes, so the top chance is 81 in 100.
		if (roll <= rate) {
			return true;
		}
		return false;
	}
	/// <summary>
	/// Scales chance into the pass rate: chance 50 gives rate 40, so rolls 0–40 pass, 41 in 100.
	/// </summary>
	float contentNum = 0.8f;
}
