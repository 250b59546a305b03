/*
 * Holds the game's shared label tables and data holders. Classes is a scene singleton whose static
 * genre and color arrays, in Korean and English, are indexed by BookGenre and ColorType values to
 * build display labels. Its SetupInitial resets strategy cards, adds book stock to the publisher
 * and averages book prices, and then calls PublisherManager.SetInitial. Publisher, Book, Author,
 * Loan, StratCard, producingB and MsgBoxClass are serializable holders whose fields BookMarket and
 * the managers change directly. Book carries both inspector setup values and running order, stock
 * and sales counters.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;	// 파일리더
using System;		// 배열

/// <summary>
/// Singleton whose pub is refreshed from PublisherManager in both Start and SetupInitial.
/// </summary>
public class Classes : MonoBehaviour {

	private static Classes instance;

	/// <summary>
	/// Korean genre labels indexed by BookGenre. GenreEng must keep the same order and its 25
	/// entries so that both languages map a genre to the same slot.
	/// </summary>
	public static string[] Genre = new string[]{
		"소설", "시/에세이", "인문과학", 
		"경제/경영", "사회과학", "자연과학", 
		"기술공학", "역사/문화", "자기계발", 
		"유아동", "초중고학습", "예술/대중문화", 
		"여행", "가정/생활", "취미/스포츠", "잡지", 
		"사전", "만화", "외국어", 
		"수험서", "정부간행물", "대학교재",
		"요리", "건강", "컴퓨터/IT"};

	public static string[] GenreEng = new string[]{
		"Novel", "Poetry/Essay", "Cultural Science", 
		"Economy/Business", "Social Science", "Natural Science", 
		"Technology", "History/Culture", "Self Improvement", 
		"Children", "Educational", "Art/Public Culture", 
		"Travel", "Home/Living", "Hobby/Sports", "Magazine", 
		"Dictionary", "Comic", "Foreign Language", 
		"Textbook", "Government", "University",
		"Cooking", "Health", "Computer/IT"
	};

	/// <summary>
	/// Color labels indexed by ColorType, three per language.
	/// </summary>
	public static string[] colorString = new string[] {"흑백", "2색컬러", "풀컬러"};

	public static string[] colorStringEng = new string[] {"Mono", "2 Color", "Full Color" };

	[SerializeField]
	private Publisher pub;
	/// <summary>
	/// Price sum used only inside SetupInitial.
	/// </summary>
	private int totalp = 0;

	/// <summary>
	/// The first Awake claims the singleton; a later Classes destroys its GameObject.
	/// </summary>
	void Awake()
	{
		if (instance == null) {
			instance = this;
		} else if (instance != null && instance != this) {
			Destroy(this.gameObject);
		}
	}

	/// <summary>
	/// Creates a Classes GameObject when none exists; its Awake sets instance before the return.
	/// </summary>
	public static Classes Instance()
	{
		if (!instance)
		{
			GameObject container = new GameObject("Classes");
			container.AddComponent<Classes>();
		}
		return instance;
	}

	void Start()
	{
		pub = PublisherManager.Instance ().myPub;
	}

	/// <summary>
	/// Resets strategy card timers and totals stock and prices from the loaded book list.
	/// </summary>
	public void SetupInitial()
	{
		// The publisher is read again here because this can run before Start.
		pub = PublisherManager.Instance ().myPub;
		totalp = 0;

		// Every card starts with its full cooldown and effect time.
		foreach(StratCard card in pub.strCard)
		{
			card.curCoolTime = card.coolTime;
			card.curEffectTime = card.effectTime;
		}

		// Each book takes the publisher's current shareRatio, overwriting any earlier per-book
		// ratio.
		foreach (Book book in pub.bookList)
		{
			book.supplyRatio = pub.shareRatio;
			// Adds onto bookStock's existing value rather than starting from zero.
			pub.bookStock += book.publisherStock;
			// 주문 수량은 매일 알아서 받아올 게요
			totalp += book.price;
		}
		// With an empty list the division is skipped and averageBookPrice keeps its old value.
		// Integer division drops the remainder, so 10000 and 15001 average 12500.
		if(pub.bookList.Count > 0)
		{
			Debug.Log("Pub's booklist count is " + pub.bookList.Count);
			pub.averageBookPrice = totalp / pub.bookList.Count;
		}


		// PublisherManager's own setup follows the card, stock and price updates.
		PublisherManager.Instance ().SetInitial ();
	}

	// Update is called once per frame
	float timeg = 0;
	bool timebool = false;
	void Update () {

	}
}



/// <summary>
/// Plain holder for one staff member; unlike the other holders here, it has no Serializable
/// attribute.
/// </summary>
public class Staff
{
	public string Name;
	public int salary;
	public int hiredDay;
	public StaffType type;
	public int number;
	public bool boosted;
}


/// <summary>
/// The player's publisher state. BookMarket raises Fame and mania and adds daily units sold to
/// bookSaleUntilNow and bookSaleVolDay.
/// </summary>
[System.Serializable]
public class Publisher
{
	public string Name;
	public bool initialSetup;

	public int level = 1;

	/// <summary>
	/// Weighted at 15% in each customer roll; AddFame adds nothing while it is above 1000.
	/// </summary>
	public int Fame;

	[HideInInspector]
	public int calculFame;

	public int mania;

	public int employee;
	public int bookNum;

	public int bookStock;
	public int bookSaleUntilNow;
	public long bookSaleMoneyUntilNow;

	public int bookSaleVolDay;
	public long bookSaleMoneyDay;
	public int bookSaleVolMonth;
	public long bookSaleMoneyMonth;

	public int highBookSaleMonth;

	/// <summary>
	/// Keyed by an int period number; the second dictionary holds amounts as long.
	/// </summary>
	public Dictionary<int, int> MonthlySalesVol = new Dictionary<int, int> ();
	public Dictionary<int, long> MonthlySalesVolMoney = new Dictionary<int, long> ();

	/// <summary>
	/// Lowers the mania threshold in CheckMania by 1 for each 20 points above 500, so 520 lowers it
	/// by 1.
	/// </summary>
	public int averageBookIndex;

	public int averageBookPrice;

	public long cash;
	public string cashStr;

	public int dailyProfit;
	public int monthlyProfit;
	public int weeklyProfit;
	public int profitUntilNow;

	public int officeCostMonthly;

	public int officeCostTotal;

	public int officeLevel = 1;

	public int officeCostLevel1 = 300000;

	public byte maxMakeNum = 1;


	/// <summary>
	/// Copied to each book as its supply ratio; 70 is the point where MarketOrders neither grows
	/// nor shrinks the ad index.
	/// </summary>
	public int shareRatio = 70;

	public int staffCost = 2500000;


	public int storageCostMonthly;
	public int storageCostPerBook = 30;
	public int storageCostTotal;

	public int distributeLimit = 3000;
	public bool useDistributeAgency;
	public int distributeCostStatic = 300000;
	public int additionalDistCost = 70;                   // 한 권당 70원
	public int deliveryCostDaily;
	public int deliveryCostMonthly;
	public int deliveryCostTotal;

	public int dailyCost;
	public long monthlyCost;
	public int weeklyCost;

	public List<Book> bookList = new List<Book>();

	public bool hasManageStaff;
	public bool hasEditorStaff;

	public int totalEditorMax;
	public int totalEditorCur;

	public int editStaffNum;

	public int designStaffNum;
	public int totalDesignCur;

	public int adminStaffNum;
	public int totalAdminCur;

	public int salesStaffNum;
	public int totalSalesCur;

	public int totalAdsCur;

	public int planStaffNum;

	public int staffLimit;

	public int totalStaffNum;
	public int totalStaffWorkDay;
	public int totalStaffWorkDayUnpaid;

	public int incomeMultiply;

	public int costReduction;

	public long monthLoanTotal;

	public bool usedBookDisposal;

	public List<Loan> loanList = new List<Loan>();

	public long bookMakeCost;

	public long adsCostTotal;

	public int staffCostPerDay;

	public long royaltyTotal;
	public int royaltyNotice;

	/// <summary>
	/// Their cur timers are reset to full by SetupInitial.
	/// </summary>
	public List<StratCard> strCard = new List<StratCard>();
}


/// <summary>
/// Holder for one loan's terms and repayment state.
/// </summary>
[System.Serializable]
public class Loan
{
	public string Name;
	public string KorName;
	public int number;
	public int totalMonth;
	public int remainingMonth;
	public long remainingMoney;
	public float interest;
	public float refInterest;
	public long lentAmount;
	public int monthPay;
	public bool refunded;
	public bool reusable;
	public int recoveryMonth;

	public int dayCheck = 30;
}

/// <summary>
/// coolTime and effectTime hold full durations; SetupInitial copies them into the cur fields.
/// </summary>
[System.Serializable]
public class StratCard
{
	public string Name;
	public string korName;
	public int num;
	public bool paidItem;
	public bool paid;
	public bool used;
	public int coolTime;
	public int curCoolTime;
	public int effectTime;
	public int curEffectTime;
	public float effectAmount;
	public bool effectEnd;
}

/// <summary>
/// One title. Inspector-hidden fields hold runtime state: BookSetting fills labels, release day, ad
/// limits and stage points, and the morning pass updates orders, stock and sales.
/// </summary>
[System.Serializable]
public class Book
{
	public string Name;                        

	/// <summary>
	/// Saved Korean name that SetBooksAsLang restores when switching back from English.
	/// </summary>
	[HideInInspector]
	public string NameReserve;

	[HideInInspector]
	public bool contracted;

	[HideInInspector]
	public bool printing;

	[HideInInspector]
	public bool outofPrint;

	[HideInInspector]
	public int Fame;

	[HideInInspector]
	public int releaseDay;

	[HideInInspector]
	public int howManyDayPassed;

	[HideInInspector]
	public string genreStr;
	public string EnglishName;
	public string ChineseName;
	public int requiredFame;
	/// <summary>
	/// Stage 2 and above maps to bookReqFameInterval[stage - 2]; below 2, no fame is required.
	/// </summary>
	public int requiredFameStage;
	public BookGenre genre;

	/// <summary>
	/// Scales ad limits and stage points in BookSetting; BookLevelList sorts only levels 1 to 11.
	/// </summary>
	public int bookLevel = 1;          

	/// <summary>
	/// Set to 2 or 3 by StoreSales from cumulative salesVol; it selects the reorder threshold and
	/// size in CheckStock.
	/// </summary>
	[HideInInspector]
	public int orderStage = 1;
	public int salesStage = 1;
	public int pageNum;
	public bool hardCover;

	public ColorType color;

	[HideInInspector]
	public string colorStr;
	public Sprite coverImage;
	public Sprite coverImageEng;

	[HideInInspector]
	public Sprite coverImageKor;

	public bool foreignBook;

	[HideInInspector]
	public int foreignSales;

	public int contractFee;

	[HideInInspector]
	public int contractFeeRemaining;

	[HideInInspector]
	public int paidRoyalty;

	public string translator;

	public string authorStr;
	public string translatorEng;
	public string authorStrEng;

	[HideInInspector]
	public Author author;
	public int price;

	/// <summary>
	/// Reference price for the customer price term; must be nonzero.
	/// </summary>
	public int averagePrice;

	/// <summary>
	/// A percent: below 70 grows adsIndex each day, and above 70 shrinks it.
	/// </summary>
	[HideInInspector]
	public int supplyRatio = 70;

	[HideInInspector]
	public int startOrder;

	public int contentIndex;

	[HideInInspector]
	public int translationIndex;

	[HideInInspector]
	public int coverDesignIndex;

	[HideInInspector]
	public int bodyDesignIndex;

	public string summary;

	[HideInInspector]
	public bool reported;

	public int serialNum;

	[HideInInspector]
	public int isbn;

	[HideInInspector]
	public bool specialized;

	/* -------------- 재고관련 -------------*/

	[HideInInspector]
	public int publisherStock;

	/// <summary>
	/// Copies on bookstore shelves; StoreSales sells from it and stops at zero.
	/// </summary>
	[HideInInspector]
	public int storeStock;

	/// <summary>
	/// While set, CheckStock reorders exactly orderLeft every day, whatever the stock.
	/// </summary>
	[HideInInspector]
	public bool reorderNow;

	[HideInInspector]
	public int reorderNum;
									
	[HideInInspector]
	public int orderDaily;

	/// <summary>
	/// Orders the store could not fill; added to the next reorder and cleared when one is made.
	/// </summary>
	[HideInInspector]
	public int orderLeft;

	/// <summary>
	/// Running total of copies reordered from the publisher.
	/// </summary>
	[HideInInspector]
	public int pubRecOrder;

	[HideInInspector]
	public int dealedAmount;

	[HideInInspector]
	public bool delayed;

	[HideInInspector]
	public int delayedDay;

	/* ----------- 주문량 처분 하는 부분 -------------------- */


	[HideInInspector]
	public bool orderDealed;

	[HideInInspector]
	public bool partDelivered;

	[HideInInspector]
	public bool partDelDayCheck = false;

	[HideInInspector]
	public bool autoDealOrder;

	[HideInInspector]
	public int autoAmtForCost;
	/// <summary>
	/// Zero means BookSetting derives these from bookLevel.
	/// </summary>
	public int stage2Point;
	public int stage3Point;

	[HideInInspector]
	public int salesVolDaily;

	[HideInInspector]
	public int salesVol;

	[HideInInspector]
	public int salesVolDailyPub;

	[HideInInspector]
	public int salesVolPubMonth;

	[HideInInspector]
	public int salesVolBSMonth;

	[HideInInspector]
	public int highSalesVolMonth;

	[HideInInspector]
	public int salesVolPub;

	[HideInInspector]
	public int salesVolForRoyalty;

	[HideInInspector]
	public int salesVolRoyRec;

	[HideInInspector]
	public int royalRemain1Stage;
	[HideInInspector]
	public int royalRemain2Stage;
	[HideInInspector]
	public int royalRemain3Stage;

	[HideInInspector]
	public long profitPub;

	[HideInInspector]
	public int realPrice;

	[HideInInspector]
	public int supplyPrice;

	[HideInInspector]
	public bool firstOrder;

	[HideInInspector]
	public bool advertised;

	[HideInInspector]
	public int adsNums;

	[HideInInspector]
	public int adsDay;

	public AdsType adType;

	/// <summary>
	/// Its whole part is the number of customer rolls per day in MarketOrders.
	/// </summary>
	public float adsIndex;

	/// <summary>
	/// Above this, daily growth of adsIndex stops, but shrinking still applies.
	/// </summary>
	[HideInInspector]
	public float maxAdsIndex;

	[HideInInspector]
	public float minimumAds;

	public float startAdsIndex;

	[HideInInspector]
	public float nochanAds;

	[HideInInspector]
	public float naturalAdsLimit;

	[HideInInspector]
	public float increaseAmt;

	[HideInInspector]
	public float adsIndexIncByCard;

	[HideInInspector]
	public int totalIndex;

	[HideInInspector]
	public int totIndexIncByCard;

	/// <summary>
	/// Added to prob without weighting in BookContentProcess.
	/// </summary>
	[HideInInspector]
	public int specialIndex;

	[HideInInspector]
	public bool cbool1;

	public Dictionary<int, int> DailySales = new Dictionary<int, int> ();

	public Dictionary<int, int> WeeklySales = new Dictionary<int, int> ();

	public Dictionary<int, int> MonthlySales = new Dictionary<int, int> ();

	/// <summary>
	/// Keyed by game day and written twice each morning: first with orders, then with units sold.
	/// </summary>
	public Dictionary<int, int> DailySalesBS = new Dictionary<int, int> ();

	public Dictionary<int, int> WeeklySalesBS = new Dictionary<int, int> ();

	public Dictionary<int, int> MonthlySalesBS = new Dictionary<int, int> ();
}


/// <summary>
/// Matched to books by Name against Book.authorStr; its Fame feeds customer rolls and rises through
/// AddFame.
/// </summary>
[System.Serializable]
public class Author
{
	public string Name;

	public string genreStr;

	public BookGenre genre;

	public int level = 1;

	public int Fame;

	public int mania;

	public int contractFee;

	public bool foreigner;

	public int workbookNum;

	public int bookSales;

	public int nextBookNum = 1;
	public Book nextBook;

	public int writingTerm;
	public bool nowWriting;
	public int writingDay;

	public List<Book> bookList = new List<Book>();
}


[System.Serializable]
public class producingB
{
	public int day;
	public int howmany;
	public bool removed;
	public Book book = new Book();
}

/// <summary>
/// Title, message, icon and option labels for one message box.
/// </summary>
[System.Serializable]
public class MsgBoxClass
{
	public string title;
	public string message;
	public Sprite icon;
	public String[] options;
}
