/*
 * Draws the game's two business pop-up windows with Unity's immediate-mode GUI: an information
 * window and an administration window. OnGUI picks the skin and font sizes, then calls GUI.Window
 * for each window whose open flag is set, with InfoWin or AdminWin as the drawing callback. Each
 * callback works as a small state machine. Step fields (infoStep, adminStep, adminStep2, fundStep)
 * choose the screen, and buttons change them between GUI events. Every screen reads or changes the
 * player's Publisher, which Start caches together with the other singletons and the localized
 * gmstr table. Results are reported through SubWindow popups and MsgWindow, and Hiring and
 * RunStratCard apply the effects of hires and strategy cards.
 */
using UnityEngine;

/// <summary>
/// The scene keeps a single instance of this component: Awake registers the first copy, and other
/// scripts reach it through Instance(). All drawing and every state change happen inside OnGUI and
/// the two window callbacks, driven by GUI button events.
/// </summary>
public class SubWindow2 : MonoBehaviour
{
	/// <summary>
	/// Set by the first Awake and null until then; Instance() tests it to decide whether a new
	/// GameObject must be created.
	/// </summary>
	static SubWindow2 instance = null;

	BookMarket bm;

	GameManager gm;

	/// <summary>
	/// Although exposed to the Inspector, Start replaces it with PublisherManager's myPub, so any
	/// value assigned in the scene is overwritten before the windows use it. Every statistic shown
	/// and every change made by these windows goes through this object.
	/// </summary>
	[SerializeField]
	public Publisher pub;

	/// <summary>
	/// SubWindow instance cached in Start. It supplies closeBtnRect and shows most popup messages
	/// through PopupMsgFunc.
	/// </summary>
	SubWindow sub1;

	/// <summary>
	/// Main office picture. An office upgrade replaces its sprite with a random entry from the new
	/// level's sprite array.
	/// </summary>
	public UnityEngine.UI.Image mainoffImg;

	#region GameManager String Variable

	/// <summary>
	/// Strings for the active language, read by fixed index all through this class (0 is the close
	/// label, 8 the currency suffix, 9 and 10 yes and no). Its 67 slots match the 67 entries of
	/// gmKor and gmEng. SetLang copies a table in element by element, so a table with more than 67
	/// entries would throw.
	/// </summary>
	string[] gmstr = new string[67];
	
	/// <summary>
	/// Korean table that SetLang copies into gmstr. Entries are addressed by position, so inserting
	/// or removing one shifts every later index the GUI uses; the trailing markers record the index
	/// each entry must keep.
	/// </summary>
	string[] gmKor = new string[]{
		"창닫기",//0
		"경영기획",//1
		"각종정보",//2
		"도서 정보",//3
		"출판사 정보",//4
		"주문 및 판매량 정보",//5
		"이 정보차트는 유료버전에서만 볼 수 있습니다.",//6
		"목표 및 실적 정보",//7
		"원",//8
		"예",//9
		"아니오",//10
		"이전단계",//11
		"다음단계",//12
		"장르",//13
		"광고횟수",//14
		"총판매량",//15
		"재고수",//16
		"상세정보 보기",//17
		" 페이지",//18
		"이전페이지",//19
		"다음페이지",//20
		"이전도서",//21
		"다음도서",//22
		"취소",//23
		"고용",//24
		"실행",//25
		"확인",//26
		"닫기",//27
		"월별 판매량 모아보기",  //28
		"주별 판매량 모아보기",	 //29
		"[개별 도서의 판매량 및 주문량]\n도서선택후 정보확인 버튼 터치",//30
		"정보확인",//31
		"게임 목표 : 게임시간 18개월안에 자산 200억원\n(아래의 보상은 유료버전에서만 획득가능합니다)",//32
		"각 업무별 직원은 최대 4명까지만 고용할 수 있습니다.",//33
		" 스태프를 고용했습니다.",//34
		"현재 직원의 수가 사무실의 수용한계치에 도달했습니다. 더 고용하려면 먼저 사무실을 업그레이드 하세요.",//35
		"[경영 전략카드] (유료버전 전용)",//36
		"이 기능은 유료버전에서만 사용할 수 있습니다.",//37
		"경영기획 직원의 수가 모자라 이 카드를 실행할 수 없습니다.",//38
		"이 전략카드는 이미 실행중입니다. 쿨타임이 끝난 후 다시 실행 가능합니다.",//39
		" 전략카드를 실행합니다.",//40
		"[책 가격 설정 및 공급율 조정]",//41
		"공급율(서점에 주는 가격의 정가대비율) 일괄변경 : ",//42
		"모든 발행한 책의 가격(정가) 일괄변경",//43
		"가격",//44
		"공급율",//45
		"변경",//46
		"가격 변경",//47
		"공급율 변경",//48
		"[사무실 업그레이드]",//49
		"업그레이드 하시겠습니까?",//50
		"사무실이 최대 레벨에 도달했습니다.",//51
		"자금이 부족하여 업그레이드를 할 수 없습니다.",//52
		"전략 카드의 효과로 비용이 감소했습니다.",//53
		"[자금 조달 및 상환]",//54
		"",//55
		"모든 책을 처분하시겠습니까?",//56
		"책 재고 긴급처분은 한달에 한번만 사용할 수 있습니다.",//57
		"상환할 대출을 선택하세요.",//58
		"대출",//59
		"무료버전에서는 사용할 수 없는 대출입니다.",//60
		"해당 대출이 승인되었고 선이자 5%를 제외한 금액이 입금되었습니다.",//61
		"해당 대출이 승인되었고 대출금이 입금되었습니다.",//62
		"이미 해당 대출이 실행중입니다. 다시 대출받으려면 먼저 대출금을 전액 상환한후 일정기간 기다려야 합니다.",//63
		"책 제작라인이 1개 증가했습니다.",//64
		"명",//65
		"권",//66
	};

	/// <summary>
	/// English table with the same indexes as gmKor. Both must stay aligned entry for entry,
	/// because gmstr is read only by index.
	/// </summary>
	string[] gmEng = new string[]{
		"Close",//0
		"Business planning",//1
		"Informations",//2
		"Book Information",//3
		"Publisher Information",//4
		"Sales Information",//5
		"This chart can be seen at only in paid version.",//6
		"Objective and Achievement",//7
		"$",//8
		"Yes",//9
		"No",//10
		"Previous Step",//11
		"Next Step",//12
		"Genre",//13
		"Ad number",//14
		"Total sales",//15
		"Stock",//16
		"Detail information",//17
		"Page",//18
		"Previous Page",//19
		"Next Page",//20
		"Previous Book",//21
		"Next Book",//22
		"Cancel",//23
		"Hire",//24
		"Execute",//25
		"Confirm",//26
		"Close",//27
		"Monthly sales of all books", //28
		"Weekly sales of all books",//29
		"[Each book's sales and orders]\nSelect book and press Information button",//30
		"Information",//31
		"Game's goal : Make 20 million $ within 18 months\n(Below's rewards are only obtainable at paid version)",//32
		"You can hire up to 4 staffs per each work division.",//33
		" staff was hired.",//34
		"Your staff's number reached maximum acceptance of office. Upgrade office first to hire more staff.",//35
		"[Administration strategic card] (Paid version only)",//36
		"This feature is usable only in paid version.",//37
		"You can't execute this card because of short business plan staff",//38
		"This strategic card is already in execution. You can run again after cooltime is over.",//39
		" strategic card start execution.",//40
		"[Price and Supply ratio setting]",//41
		"Supply ratio batch changing : ",//42
		"All published book's price batch changing",//43
		"Price",//44
		"Supply Ratio",//45
		"Change",//46
		"Price change",//47
		"Supply ratio change",//48
		"[Upgrade Office]",//49
		"Will you upgrade?",//50
		"Office's level reached at max level.",//51
		"You can't upgrade because of lack of cash.",//52
		"Cost reduced by strategic card.",//53
		"[Financing and Reimbursement]",//54
		"Loan period varies by fund type as well as principal and monthly interest paid.",//55
		"Will you sell all of your book stock?",//56
		"Disposal of all book stock can only be executed once a month.",//57
		"Select loan to redeem.",//58
		"Loan",//59
		"This loan can only be used in the paid version.",//60
		"Loan is approved and cash is deposited excluding 5% interest paid in advance.",//61
		"Loan is approved and cash is deposited.",//62
		"This loan has already been taken out. You should repay the first loan and wait a period before borrowing again.",//63
		"Book producion line was increased.",//64
		"person",//65
		"copies",//66
	};
	#endregion


	#region Chinese


	/// <summary>
	/// SetLang copies from this table when the language is Chinese. It must have no more than 67
	/// entries so that it fits gmstr.
	/// </summary>
	string[] gmChi;
	#endregion




	/// <summary>
	/// While true, OnGUI draws the administration window and its outside close button on every GUI
	/// event. The Close buttons clear it.
	/// </summary>
	public bool openAdminWin;
	/// <summary>
	/// While true, OnGUI draws the information window and its outside close button.
	/// </summary>
	public bool openInfoWin;
	public bool openStaffWin;

	/// <summary>
	/// These rects are computed from Screen size once, in Start. They do not follow a later
	/// resolution change.
	/// </summary>
	Rect popWinRect1;
	/// <summary>
	/// Administration window rect. It is passed to GUI.Window on every event and replaced by the
	/// rect that call returns.
	/// </summary>
	Rect popWinRect2;
	/// <summary>
	/// Information window rect, the same size as popWinRect2. InfoWin sizes the cover image from
	/// popWinRect2, which only matches this window because Start gives both rects the same
	/// dimensions.
	/// </summary>
	Rect popWinRect3;
	public GUISkin subwinSkin;
	public GUISkin subwinSkinPC;
	public GUIStyle subwinStyle;
	/// <summary>
	/// Copied from SubWindow in Start. Its fields are screen fractions, which are multiplied by
	/// Screen.width and Screen.height when the close button is placed.
	/// </summary>
	Rect closeBtnRect;

	/// <summary>
	/// Screen shown by InfoWin: 1 is the menu, 2 the five-book list, 3 publisher statistics, 4 book
	/// selection for the sales charts, 5 goals and badges, 6 one book's details. It is public, so
	/// other code can open the window at a chosen step; the outside close button resets it to 1.
	/// </summary>
	public int infoStep = 1;

	/// <summary>
	/// Which of the five list rows was chosen, stored as 5 for the top row down to 1 for the
	/// bottom. The detail view resolves the book as pageNum * 5 - bookNumOrder, so the middle row
	/// (3) on page 2 gives index 7.
	/// </summary>
	byte bookNumOrder;

	public GUIStyle objecStyle;
	public GUIStyle rewardStyle;

	public Texture2D trophyBadgeNone;
	public Texture2D trophyBadge;
	public Texture2D appleBadgeNone;
	public Texture2D appleBadge;
	public Texture2D secretBadgeNone;
	public Texture2D secretBadge;
	public Texture2D conqBadgeNone;
	public Texture2D conqBadge;

	/// <summary>
	/// Scroll offset of the goals table. It is kept between events so that
	/// GUILayout.BeginScrollView can restore it.
	/// </summary>
	Vector2 scposition;
	public GUIStyle labelStyle1;
	public GUIStyle labelStyle2;

	/// <summary>
	/// Captions for the eight cells of the two-column book grids used by the sales, price and
	/// out-of-print screens. They are rebuilt from the current page on every event.
	/// </summary>
	string[] selOwnStr = new string[8];

	/// <summary>
	/// Fifteen goals. Index i pairs with rewardStr[i], objectiveStrEng[i] and
	/// GameManager.achieveBool[i]. The badge rewards sit at indexes 3, 7, 11 and 14, the same
	/// achieveBool indexes the goals screen checks when it chooses each badge picture.
	/// </summary>
	string[] objectiveStr = new string[]{"총 판매량 20만부 달성","총 판매량 100만부 달성","총 판매량 300만부 달성","총 판매량 500만부 달성",
		"매니아수 200명 달성",
		"매니아수 1000명 달성",
		"매니아수 2000명 달성",
		"매니아수 5000명 달성",
		"책 한권의 판매량 5만부 달성",
		"책 한권의 판매량 20만부 달성",
		"책 한권의 판매량 50만부 달성",
		"책 한권의 판매량 150만부 달성",
		"60일 내에 자산 1억원 달성",
		"180일 내에 자산 10억원 달성",
		"300일 내에 자산 100억원 달성"};

	/// <summary>
	/// Korean rewards, parallel to objectiveStr and read with the same index in the goals loop.
	/// </summary>
	string[] rewardStr = new string[]{"출판사 명성치+50",
		"최대고용가능 직원수 1증가",
		"상금 3천만원",
		"트로피 배지 획득",
		"출판사 명성치+50",
		"상금 2천만원",
		"모든 책의 광고지수+30",
		"수상 배지 획득",
		"상금 천만원",
		"매니아수+30",
		"출판사 명성치+200",
		"스타 배지 획득",
		"상금 천만원",
		"모든 책의 광고지수+50",
		"정복자 배지 획득"};

	/// <summary>
	/// English goals. The goals loop runs to objectiveStr.Length, so this array needs at least as
	/// many entries.
	/// </summary>
	string[] objectiveStrEng = new string[]{"Total sales of 200,000 copies","Total sales of 1 million copies","Total sales of 3 million copies","Total sales of 5 million copies",
		"Mania of 200 people",
		"Mania of 1000 people",
		"Mania of 2000 people",
		"Mania of 5000 people",
		"One book's sales 50,000 copies",
		"One book's sales 200,000 copies",
		"One book's sales 500,000 copies",
		"One book's sales 1,500,000 copies",
		"$100 million within 60 days",
		"$1 billion within 180 days",
		"$10 billion within 300 days"};

	/// <summary>
	/// English rewards, parallel to objectiveStrEng.
	/// </summary>
	string[] rewardStrEng = new string[]{"Publisher's fame+50",
		"Staff limit +1",
		"Prize $30,000",
		"Earn trophy badge",
		"Publisher's fame+50",
		"Prize $20,000",
		"All book's ad index+30",
		"Earn award badge",
		"Prize $10,000",
		"Mania+30",
		"Publisher's fame+200",
		"Earn star badge",
		"Prize $10,000",
		"All book's ad index+50",
		"Earn conqueror badge"};

	/// <summary>
	/// 1-based page of the five-book list in InfoWin step 2. Page p covers book indices p*5-5 to
	/// p*5-1.
	/// </summary>
	int pageNum = 1;
	/// <summary>
	/// Subtracted from the cover-image spacer in the detail view so the item-name column stays
	/// level with the value column beside it.
	/// </summary>
	public float lineSpaceBookInfo = 30.0f;

	public float coverImgSpace = 50.0f;
	public float nameSpace = 30.0f;

	public float coverWidth = 50.0f;
	public float coverHeight = 100.0f;

	/// <summary>
	/// Cover width and height in the book list, as fractions of the information window's width and
	/// height.
	/// </summary>
	public float coverWidthAdj = 0.2f;
	public float coverHeightAdj = 0.2f;
	/// <summary>
	/// Gap between the two label pairs in each list row, as a fraction of the window width.
	/// </summary>
	public float spaceAdj = 0.2f;

	/// <summary>
	/// Captions for the loan amounts on offer. Funding step 2 rebuilds them on every event for the
	/// chosen loan type, and they run parallel to fundAmtInt.
	/// </summary>
	string[] fundAmtStr = new string[0];
	string[] fundAmtStrEng = new string[0];

	/// <summary>
	/// Amounts in won behind each caption. fundAmt indexes it both for the monthly payment preview
	/// and when a Loan is created.
	/// </summary>
	long[] fundAmtInt = new long[0];

	/// <summary>
	/// Interest percentage per loan type, indexed by fundType - 1. The payment formula applies it
	/// once to the principal and spreads it over fundPeriod months.
	/// </summary>
	float[] interestFloat = new float[]{7.5f,15.0f,39.0f,350.0f};

	/// <summary>
	/// Early-repayment fee percentage per loan type. It is copied to Loan.refInterest and added, as
	/// a share of the whole original amount, when a loan is paid off early.
	/// </summary>
	float[] interestFloatRefund = new float[]{1.5f,3.0f,7.0f,10.0f};

	/// <summary>
	/// Loan length in months per type, indexed by fundType - 1. The Borrow handler sets the same 2,
	/// 4, 6 and 12 month counts on the Loan directly.
	/// </summary>
	int[] fundPeriod = new int[]{2,4,6,12};

	/// <summary>
	/// One flag per loan type, set when that loan is taken. While it is set, Borrow refuses that
	/// type and the repayment screen shows the loan's details.
	/// </summary>
	public bool[] fundBool = new bool[4];

	/// <summary>
	/// Names shown in the Korean repayment selector, indexed by refundType (0 to 3), which lines up
	/// with Loan.number - 1.
	/// </summary>
	string[] refundStr = new string[]{"<b><color=#BB00FF>14차원 은행</color></b>\n(제1금융권)",
		"<b><color=#BB00FF>14차원 저축은행</color></b>\n(제2금융권)",
		"<b><color=#BB00FF>14 and Cash</color></b>\n(합법적 사금융)",
		"<b><color=#BB00FF>뒷세계 사채</color></b>\n(불법적 사금융)"};

	string[] refundStrEng = new string[]{"<b><color=#BB00FF>14Dimension Bank</color></b>",
		"<b><color=#BB00FF>14Dimension savings Bank</color></b>",
		"<b><color=#BB00FF>14 and Cash</color></b>\n(Legal private loan)",
		"<b><color=#BB00FF>Underworld private loan</color></b>\n(Illegal private loan)"};

	/// <summary>
	/// 1-based page of the eight-book grids. The sales, price and out-of-print screens share it, so
	/// a page change in one carries over to the others.
	/// </summary>
	int pageNum2 = 1;
	/// <summary>
	/// Funding screen step: 1 picks fundType, 2 shows the chosen option with its actions.
	/// </summary>
	int fundStep = 1;
	int staffStep = 1;

	/// <summary>
	/// Six funding options. Index 0 is stock disposal, 1 to 4 are loan types, whose per-type arrays
	/// are read with fundType - 1, and 5 is repayment.
	/// </summary>
	string[] fundStr = new string[]{"<b><color=#BB00FF>책 재고 긴급처분</color></b>\n정상 소비자 가격의 30%에 모든 책의 재고 처분\n한달에 한번만 가능",
		"<b><color=#BB00FF>14차원 은행</color></b>\n(제1금융권)\n담보요구, 명성 악영향 없음, 낮은 이자율(연 7.5%), 최대 1천만원까지",
		"<b><color=#BB00FF>14차원 저축은행</color></b>\n(제2금융권)\n담보요구, 명성 악영향 있음, 비교적 높은 이자율(연 15%), 최대 2천만원까지",
		"<b><color=#BB00FF>(유료전용)14 and Cash</color></b>\n(합법적 사금융)\n담보요구없음, 명성 악영향 있음, 높은 이자율(연 39%)",
		"<b><color=#BB00FF>(유료전용) 뒷세계 사채</color></b>\n(불법적 사금융)\n선이자5%, 담보요구없음, 명성 악영향 없음, 높은 이자율(연 350%)",
		"<b><color=#BB00FF>대출액 상환</color></b>"};

	string[] fundStrEng = new string[]{"<b><color=#BB00FF>Book stock disposal</color></b>\nDispose all book stock at 30% of normal price\nUsable once in a month",
		"<b><color=#BB00FF>14Dimension Bank</color></b>\nRequire security, No influence to fame, Low interest (7.5% yearly), Up to $10,000",
		"<b><color=#BB00FF>14Dimension savings Bank</color></b>\nRequire security, Bad influence to fame, Higher interest (15% yearly), Up to $20,000",
		"<b><color=#BB00FF>(Paid version)14 and Cash</color></b>\n(Legal private loan)\nUnsecured, Bad influence to fame, Higher interest (39% yearly)",
		"<b><color=#BB00FF>(Paid version) Underworld private loan</color></b>\n(Illegal private loan)\nAdvance interest 5%, Unsecured, No influence to fame, Highest interest (350% yearly)",
		"<b><color=#BB00FF>Redemption of the loan</color></b>"};

	/// <summary>
	/// Loan names stored on each new Loan, English in Name and Korean (from fundNameKor) in
	/// KorName, indexed by fundType - 1.
	/// </summary>
	string[] fundName = new string[]{"14Dimension Bank",
		"14Dimension savings Bank",
		"14 and Cash",
		"Underworld private loan"};

	string[] fundNameKor = new string[]{"14차원 은행",
		"14차원 저축은행",
		"14 and Cash",
		"뒷세계 사채"};

	/// <summary>
	/// Office level descriptions. Index officeLevel - 1 describes the current level and index
	/// officeLevel the next one, so level 5 has no next entry and the office screen checks for it.
	/// </summary>
	string[] officeStr = new string[]{"유지비용 : 월 30만원\n직원 2명까지 고용가능.",
		"업그레이드 비용 : 500만원\n유지비용 : 월 150만원\n직원 5명까지 고용가능.",
		"업그레이드 비용 : 천만원\n유지비용 : 월 300만원\n직원 9명까지 고용가능.",
		"업그레이드 비용 : 2천만원\n유지비용 : 월 600만원\n직원 12명까지 고용가능.",
		"업그레이드 비용 : 5천만원\n유지비용 : 월 1200만원\n직원 15명까지 고용가능."};

	string[] officeStrEng = new string[]{"Maintenance expense : $300 monthly\nCan hire up to 2 people.",
		"Upgrade cost : $5,000\nMaintenance expense : $1,500 monthly\nCan hire up to 5 people.",
		"Upgrade cost : $10,000\nMaintenance expense : $3,000 monthly\nCan hire up to 9 people.",
		"Upgrade cost : $20,000\nMaintenance expense : $6,000 monthly\nCan hire up to 12 people.",
		"Upgrade cost : $50,000\nMaintenance expense : $12,000 monthly\nCan hire up to 15 people."};

	/// <summary>
	/// Price of the upgrade from level L to L + 1, stored at index L - 1; level 1 to 2 costs
	/// 5,000,000. An active cost reduction lowers the stored entry itself when that upgrade
	/// happens.
	/// </summary>
	int[] officeCost = new int[]{5000000,10000000,20000000,50000000};

	/// <summary>
	/// Fame gained by the upgrade from level L, stored at index L - 1.
	/// </summary>
	int[] officeUpFame = new int[]{20,60,120,200};

	/// <summary>
	/// Price change captions. Each one matches the percentage at the same index in priceInt.
	/// </summary>
	string[] priceStr = new string[]{"-100%", "-50%", "-40%", "-30%", "-20%", "-10%", "+10%", "+20%", "+30%", "+40%", "+50%", "+100%"};

	int[] priceInt = new int[]{-100,-50,-40,-30,-20,-10,10,20,30,40,50,100};

	/// <summary>
	/// Supply ratio captions. Caption i matches ratioInt[i], the percentage of list price stored on
	/// each book.
	/// </summary>
	string[] ratioStr = new string[]{"35%","40%","45%","50%","55%","60%","65%","70%","75%","80%","85%","90%"};

	int[] ratioInt = new int[]{35,40,45,50,55,60,65,70,75,80,85,90};

	/// <summary>
	/// Staff role descriptions. The selected index becomes staffType, which Hiring maps as 0
	/// editing, 1 design, 2 management, 3 marketing and 4 business planning.
	/// </summary>
	string[] staffStr = new string[]{"편집 업무- 책 제작라인 1개증가\n한달에 1권 편집가능",
		"디자인 업무- 1명당 한달에 1권 디자인 가능\n명성치 증가율 5%상승",
		"관리 업무- 1명당 5종까지 서점주문 자동처리\n매니아 증가율 10%상승",
		"마케팅 업무- 1명당 한달에 1권까지 광고가능",
		"경영기획 업무- 1명당 경영 전략카드 선택지가 2씩\n늘어나고 기획메뉴 증가"};

	string[] typeStr = new string[]{"편집",
		"디자인",
		"관리",
		"마케팅",
		"경영기획"};

	string[] staffStrEng = new string[]{"Editing work - Increase book production line by 1\nEdit 1 book per month",
		"Design work - Design 1 book per month\n5% boost to fame increase rate",
		"Management work - Handle orders up to 5 books for free\n10% boost to mania increasing rate",
		"Marketing work - Advertise 1 book per month",
		"Business planning work - Increase usable strategic cards by two"};

	string[] typeStrEng = new string[]{"Editing",
		"Design",
		"Management",
		"Marketing",
		"Business plan"};

	/// <summary>
	/// Selected cell (0 to 7) in the current eight-book grid. chosenOwnBook turns it into a list
	/// index.
	/// </summary>
	int selOwnBook;
	/// <summary>
	/// Recomputed on every event of the statistics screen from the publisher's cost totals.
	/// </summary>
	long totalCost;
	int ocrev;

	public int totUsedBookIndex;
	public int totalSettle;
	public int totalAdsCost1;
	public int totalAdsCost2;
	public int totalShopCost;
	public int totalFoodCost;
	public int totalTransCost;

	/// <summary>
	/// Amount due to pay off the shown loan now. It is recomputed on every event of the repayment
	/// screen, and the Repay button reads it in the same event.
	/// </summary>
	long refundDuringAmt;

	/// <summary>
	/// Estimate of collateral that sizes the offers for loan types 1 and 2. It is recomputed on
	/// every funding step-2 event for types 1 to 4.
	/// </summary>
	long assets;

	/// <summary>
	/// Monthly payment of the previewed loan. It is computed in the same event just before Borrow
	/// stores it in Loan.monthPay.
	/// </summary>
	int refundMonth;
	/// <summary>
	/// Index of the chosen amount in fundAmtInt. Back and Borrow reset it to 0 so that it stays
	/// inside whichever array the next loan type builds.
	/// </summary>
	int fundAmt;
	/// <summary>
	/// Loan type chosen on the repayment screen, 0 to 3.
	/// </summary>
	int refundType;

	/// <summary>
	/// Funding option picked in step 1; fundStr gives the meaning of each index.
	/// </summary>
	int fundType;
	/// <summary>
	/// Index into priceInt and priceStr.
	/// </summary>
	int priceChange;
	/// <summary>
	/// Preview of the chosen book's new price. Price step 4 recomputes it on every event, and
	/// Change applies it.
	/// </summary>
	int changedPrice;

	/// <summary>
	/// Index into ratioInt and ratioStr.
	/// </summary>
	int selectedRatio;

	/// <summary>
	/// Absolute bookList index of the selected grid cell: pageNum2 * 8 - 8 + selOwnBook, so cell 5
	/// on page 3 is index 21. A blank cell gives an index past the end, which is why the price and
	/// out-of-print actions compare it with bookList.Count before use.
	/// </summary>
	int chosenOwnBook;
	/// <summary>
	/// Grid cell of the final book when the current page is only partly filled. The cells after it
	/// are blanked.
	/// </summary>
	int lastBookCell;

	/// <summary>
	/// Role chosen on the hiring screen, 0 to 4, matching staffStr and Hiring's cases.
	/// </summary>
	int staffType;

	/// <summary>
	/// Option chosen on the administration menu: 0 staff, 1 strategy cards, 2 prices and ratios, 3
	/// office, 4 funding, 5 out of print (offered only when turnOnStore is set).
	/// </summary>
	int adminType;

	/// <summary>
	/// Selected strategy card, 0 to 7. It indexes stratStr, pub.strCard and RunStratCard's switch.
	/// </summary>
	int stratCard;

	/// <summary>
	/// 1 shows the administration menu and 2 shows the screen for adminType. Most actions set it
	/// back to 1.
	/// </summary>
	int adminStep = 1;
	/// <summary>
	/// Sub-step of the price screen: 1 book list, 2 ratio for all books, 3 ratio for the chosen
	/// book, 4 price for the chosen book, 5 price for all books.
	/// </summary>
	int adminStep2 = 1;

	/// <summary>
	/// Menu captions without the out-of-print entry. The Store arrays repeat them and add that
	/// entry as a sixth cell, used when turnOnStore is set.
	/// </summary>
	string[] adminStr = new string[]{"<b><color=#BB00FF>[직원 고용]</color></b>\n\n각종 업무에 도움이\n되는 직원을\n채용합니다.",
		"<b><color=#BB00FF>[경영 전략카드]</color></b>\n\n특수한 전략을\n사용하여 경영에\n도움을 줍니다.",
		"<b><color=#BB00FF>[책 가격설정 및\n 공급율 조정]</color></b>\n\n책값의 설정, \n서점에 주는\n공급가격을 정합니다.",
		"<b><color=#BB00FF>[사무실 관리]</color></b>\n\n사무실을\n업그레이드 합니다.",
		"<b><color=#BB00FF>[자금 관리]</color></b>\n\n경영자금을 빌리거나\n상환합니다."};

	string[] adminStrStore = new string[]{"<b><color=#BB00FF>[직원 고용]</color></b>\n\n각종 업무에 도움이\n되는 직원을\n채용합니다.",
		"<b><color=#BB00FF>[경영 전략카드]</color></b>\n\n특수한 전략을\n사용하여 경영에\n도움을 줍니다.",
		"<b><color=#BB00FF>[책 가격설정 및\n 공급율 조정]</color></b>\n\n책값의 설정, \n서점에 주는\n공급가격을 정합니다.",
		"<b><color=#BB00FF>[사무실 관리]</color></b>\n\n사무실을\n업그레이드 합니다.",
		"<b><color=#BB00FF>[자금 관리]</color></b>\n\n경영자금을 빌리거나\n상환합니다.",
		"<b><color=#BB00FF>[절판 관리]</color></b>\n\n도서를 절판하여 더이상\n주문을 받지 않습니다."};

	string[] adminStrEng = new string[]{"<b><color=#BB00FF>[Hire staff]</color></b>\n\nHire staff to help in various areas.",
		"<b><color=#BB00FF>[Business strategic card]</color></b>\n\nSupport administration by using a special strategy.",
		"<b><color=#BB00FF>[Price and supply ratio setting]</color></b>\n\nDecide book's price, supply ratio between publisher and bookstore.",
		"<b><color=#BB00FF>[Office upgrade]</color></b>\n\nUpgrade office to increase staff limit and get fame bonus.",
		"<b><color=#BB00FF>[Fund management]</color></b>\n\nBorrow fund or repay loans."};

	string[] adminStrEngStore = new string[]{"<b><color=#BB00FF>[Hire staff]</color></b>\n\nHire staff to help in various areas.",
		"<b><color=#BB00FF>[Business strategic card]</color></b>\n\nSupport administration by using a special strategy.",
		"<b><color=#BB00FF>[Price and supply ratio setting]</color></b>\n\nDecide book's price, supply ratio between publisher and bookstore.",
		"<b><color=#BB00FF>[Office upgrade]</color></b>\n\nUpgrade office to increase staff limit and get fame bonus.",
		"<b><color=#BB00FF>[Fund management]</color></b>\n\nBorrow fund or repay loans.",
		"<b><color=#BB00FF>[Out of Print]</color></b>\n\nDiscontinue book processing to no longer receive orders."};

	/// <summary>
	/// Card descriptions, in the same order as pub.strCard and RunStratCard's cases.
	/// </summary>
	string[] stratStr = new string[]{"<b><color=#BB00FF>책 퀄리티 향상</color></b>\n\n쿨타임:60일\n30일동안 모든\n책의 퀄리티 10% 증가",
		"<b><color=#BB00FF>직원 능력치 증가</color></b>\n\n쿨타임:60일\n30일동안 모든\n직원의 처리도서량 2배",
		"<b><color=#BB00FF>제작기간 단축</color></b>\n\n쿨타임:50일\n20일동안 제작하는 모든\n책의 제작기간이\n절반으로 단축",
		"<b><color=#BB00FF>매니아 보너스</color></b>\n\n쿨타임:30일\n즉시효과, \n출판사매니아 10명 증가",
		"<b><color=#BB00FF>명성 보너스</color></b>\n\n쿨타임:20일\n즉시효과,\n출판사 명성 20증가",
		"<b><color=#BB00FF>매출액 증가</color></b>\n\n쿨타임:70일\n30일동안 모든 수입\n10%증가",
		"<b><color=#BB00FF>홍보</color></b>\n\n쿨타임:100일\n50일동안 모든 책의\n광고지수 15%증가",
		"<b><color=#BB00FF>비용감소</color></b>\n\n쿨타임:50일\n20일동안 모든 비용\n15% 감소"};

	/// <summary>
	/// Card titles for the execution popup, in the same order as stratStr.
	/// </summary>
	string[] stratTitleStr = new string[]{"책 퀄리티 향상",
		"직원 능력치 증가",
		"제작기간 단축",
		"매니아 보너스",
		"명성 보너스",
		"매출액 증가",
		"홍보",
		"비용감소"};

	string[] stratStrEng = new string[]{"<b><color=#BB00FF>Increase book quality</color></b>\n\nCooltime : 60 days\nIncrease quality of all book for 30 days",
		"<b><color=#BB00FF>Increase staff ability</color></b>\n\nCooltime : 60 days\nDouble the output of staff for 30 days",
		"<b><color=#BB00FF>Shorten production time</color></b>\n\nCooltime : 50 days\nHalf the production time of all books for 20 days.",
		"<b><color=#BB00FF>Mania bonus</color></b>\n\nCooltime : 30 days\nInstant effect\nPublisher's mania+10",
		"<b><color=#BB00FF>Fame bonus</color></b>\n\nCooltime : 20 days\nInstant effect\nPublisher's fame+20",
		"<b><color=#BB00FF>Increase sales</color></b>\n\nCooltime : 70 days\nIncrease all income by 10% for 30 days",
		"<b><color=#BB00FF>Promotion</color></b>\n\nCooltime : 100 days\nIncrease ad index of all books by 15% for 50 days",
		"<b><color=#BB00FF>Reduce cost</color></b>\n\nCooltime : 50 days\nReduce all costs by 15% for 20 days"};

	string[] stratTitleStrEng = new string[]{"Increase book quality",
		"Increase staff ability",
		"Shorten production time",
		"Mania bonus",
		"Fame bonus",
		"Increase sales",
		"Promote",
		"Reduce cost"};



	/// <summary>
	/// Registers the first instance. A later copy on a different GameObject destroys its whole
	/// GameObject, so only the registered one keeps drawing.
	/// </summary>
	void Awake()
	{
		if (instance == null)
		{
			instance = this;
		}
		else if (instance != null && instance.gameObject != this.gameObject)
			Destroy (this.gameObject);
	}
	/// <summary>
	/// Returns the registered instance, creating a new GameObject with this component when there is
	/// none. AddComponent runs Awake at once, so instance is set before it is returned, but the
	/// references and rects cached in Start are filled only later.
	/// </summary>
	public static SubWindow2 Instance()
	{
		if (instance == null)
		{
			GameObject go = new GameObject("SubWindow2");
			go.AddComponent<SubWindow2>();
		}
		return instance;
	}
	/// <summary>
	/// Sizes the windows from the screen as it is now and caches the singletons that OnGUI uses. On
	/// a 1920 by 1080 screen popWinRect2 becomes about (38.4, 108, 1536, 972) and popWinRect1 about
	/// (19.2, 324, 1536, 648). SetLang runs here so gmstr is filled before the first draw.
	/// </summary>
	void Start()
	{
		popWinRect1 = new Rect(Screen.width * 0.01f, Screen.height * 0.3f, Screen.width * 0.8f, Screen.height * 0.6f);
		popWinRect2 = new Rect(Screen.width * 0.02f, Screen.height * 0.1f, Screen.width * 0.8f, Screen.height * 0.9f);
		popWinRect3 = new Rect(Screen.width * 0.02f, Screen.height * 0.1f, Screen.width * 0.8f, Screen.height * 0.9f);
		bm = BookMarket.Instance();

		// Nearly every screen dereferences pub, so it has to be set here.
		pub = PublisherManager.Instance ().myPub;

		sub1 = SubWindow.Instance();
		gm = GameManager.Instance ();
		SetLang();
		// Copied once, so later changes to SubWindow's rect do not reach the close buttons.
		closeBtnRect = sub1.closeBtnRect;

		Debug.Log ("gm kor num is " + gmKor.Length);

	}
	/// <summary>
	/// Fills gmstr from the table for GameManager's current language. A language outside the three
	/// cases leaves gmstr unchanged, and a shorter table leaves its higher slots holding the text
	/// they had before. Call it again after a language change so the labels follow.
	/// </summary>
	public void SetLang()
	{
		switch (GameManager.Instance ().lang) {
		case Language.Korean:
			for (int i = 0; i < gmKor.Length; i++) {
				gmstr [i] = gmKor [i];
			}
			break;
		case Language.English:
			for (int i = 0; i < gmEng.Length; i++) {
				gmstr [i] = gmEng [i];
			}
			break;
		case Language.Chinese:
			for (int i = 0; i < gmChi.Length; i++) {
				gmstr [i] = gmChi [i];
			}
			break;
		}
	}
	void Update()
	{
	}

	/// <summary>
	/// Unity can call this several times per frame, once for each GUI event. GUI.Button returns
	/// true only during the event that carries the click, so each action below runs once per press.
	/// </summary>
	void OnGUI()
	{
		// Chooses the skin before anything is drawn. The font sizes below are then written into
		// that shared skin and into the serialized styles.
		if (GameManager.Instance ().steamVersion)
			GUI.skin = subwinSkinPC;
		else
			GUI.skin = subwinSkin;

		// If both lowWidth and fullWidth are set, the fullWidth sizes win because they are applied
		// second. With msgFontSize 20 and fulladj 1.5 every size becomes 30.
		if(GameManager.lowWidth)
		{
			GUI.skin.label.fontSize = GameManager.Instance().msgFontSize;
			GUI.skin.button.fontSize = GameManager.Instance().msgFontSize;
			GUI.skin.box.fontSize = GameManager.Instance().msgFontSize;

			labelStyle1.fontSize = GameManager.Instance().msgFontSize;

			rewardStyle.fontSize = GameManager.Instance().msgFontSize;
			objecStyle.fontSize = GameManager.Instance().msgFontSize;
		}

		if(GameManager.fullWidth)
		{
			GUI.skin.label.fontSize = (int)(GameManager.Instance().msgFontSize * GameManager.fulladj);
			GUI.skin.button.fontSize = (int)(GameManager.Instance().msgFontSize * GameManager.fulladj);
			GUI.skin.box.fontSize = (int)(GameManager.Instance().msgFontSize * GameManager.fulladj);

			labelStyle1.fontSize = (int)(GameManager.Instance().msgFontSize * GameManager.fulladj);

			rewardStyle.fontSize = (int)(GameManager.Instance().msgFontSize * GameManager.fulladj);
			objecStyle.fontSize = (int)(GameManager.Instance().msgFontSize * GameManager.fulladj);
		}
		// Depth 2 orders these windows against GUI drawn by other scripts that use different
		// depths.
		GUI.depth=2;
		// Application.genuine is false when the build was altered after it was made. In that case
		// no window and no close button is drawn.
		if (!Application.genuine) {
			return;
		}



		// The close button sits just right of popWinRect1, outside the window: its x is
		// popWinRect1.x + popWinRect1.width plus a screen fraction. Closing also resets adminStep,
		// so the next opening starts at the menu.
		if(openAdminWin)
		{
			if (GUI.Button (new Rect (popWinRect1.x + popWinRect1.width + (Screen.width * closeBtnRect.x), Screen.height * closeBtnRect.y, Screen.width * closeBtnRect.width, Screen.height * closeBtnRect.height), gmstr[0])) {
				SoundManager.Instance().Play( SoundManager.Instance().simpleBtnEffect, false );
				openAdminWin = false;
				adminStep = 1;
			}
			// Id 5 must differ from the information window's id 6. GUI.Window calls AdminWin to
			// draw the contents in window-local coordinates, and the rect it returns is stored
			// back.
			popWinRect2 = GUI.Window (5, popWinRect2, AdminWin, gmstr[1]);
		}

		// The close button here resets infoStep to 1, so reopening the window always starts at the
		// menu.
		if(openInfoWin)
		{
			if (GUI.Button (new Rect (popWinRect1.x + popWinRect1.width + (Screen.width * closeBtnRect.x), Screen.height * closeBtnRect.y, Screen.width * closeBtnRect.width, Screen.height * closeBtnRect.height),gmstr[0])) {
				SoundManager.Instance().Play( SoundManager.Instance().simpleBtnEffect, false );
				infoStep = 1;
				openInfoWin = false;
			}
			popWinRect3 = GUI.Window(6,popWinRect3,InfoWin,gmstr[2]);
		}
	}

	/// <summary>
	/// Draws the information window for the current infoStep. Each step is a separate if, not an
	/// else-if, and the step-6 block comes before the step-2 block. A button that moves to a later
	/// block lets that block draw in the same call; a move to an earlier block shows on the next
	/// event.
	/// </summary>
	void InfoWin(int windowID)
	{
		// Menu: shows game time and the best records kept by GameManager, then buttons for steps
		// 2, 3 and 5 and a Close button. Only Korean and English get the header text.
		if(infoStep == 1)
		{
			if (GameManager.Instance().lang == Language.Korean) {
				// Coordinates inside the window are fractions of popWinRect3's own width and
				// height.
				GUI.Label (new Rect (popWinRect3.width*0.35f, popWinRect3.height *0.05f, popWinRect3.width*0.4f, popWinRect3.height * 0.2f), "게임시간 : " + TimeManager.Instance().gameDayRecord + "일, " + TimeManager.Instance().gameWeekRecord + "주째");
				GUI.Box (new Rect (popWinRect3.width*0.2f, popWinRect3.height*0.08f, popWinRect3.width*0.6f, popWinRect3.height * 0.2f), "[게임기록]\n\n<b><color=#BB00FF>클리어 최단기간 : " + gm.fastestDayToEnd + "일\n\n최다 판매량 : " + gm.highTotalSales + "부\n\n최고 명성치 : " + gm.highFame + "\n\n최고 매니아수 : " + gm.highMania + "명</color></b>");
			}
			else if (GameManager.Instance().lang == Language.English) {
				GUI.Label (new Rect (popWinRect3.width*0.35f, popWinRect3.height *0.05f, popWinRect3.width*0.4f, popWinRect3.height * 0.2f), "Game time : " + TimeManager.Instance().gameDayRecord + " day, " + TimeManager.Instance().gameWeekRecord + " week");
				GUI.Box (new Rect (popWinRect3.width*0.2f, popWinRect3.height*0.08f, popWinRect3.width*0.6f, popWinRect3.height * 0.2f), "[Record]\n\n<b><color=#BB00FF>Shortest period to clear : " + gm.fastestDayToEnd + "day\n\nLargest sales : " + gm.highTotalSales + "copies\n\nHighest fame : " + gm.highFame + "\n\nHighest mania : " + gm.highMania + "</color></b>");
			}

			// Book list, opened at the current pageNum.
			if (GUI.Button (new Rect (popWinRect3.width*0.1f, popWinRect3.height*0.35f, popWinRect3.width*0.35f, popWinRect3.height*0.15f), gmstr[3])) {
				SoundManager.Instance().Play( SoundManager.Instance().simpleBtnEffect, false );
				infoStep = 2;
			}

			if (GUI.Button (new Rect (popWinRect3.width*0.55f, popWinRect3.height*0.35f, popWinRect3.width*0.35f, popWinRect3.height*0.15f), gmstr[4])) {
				SoundManager.Instance().Play( SoundManager.Instance().simpleBtnEffect, false );
				infoStep = 3;
			}

			if (GUI.Button (new Rect (popWinRect3.width*0.35f, popWinRect3.height*0.55f, popWinRect3.width*0.35f, popWinRect3.height*0.15f), gmstr[7])) {
				SoundManager.Instance().Play( SoundManager.Instance().simpleBtnEffect, false );
				infoStep = 5;
			}

			if (GUI.Button (new Rect (popWinRect3.width*0.42f, popWinRect3.height*0.8f, popWinRect3.width*0.15f, popWinRect3.height*0.1f), gmstr[0])) {
				SoundManager.Instance().Play( SoundManager.Instance().simpleBtnEffect, false );
				openInfoWin = false;
			}

		}

		// Detail view of the book at pageNum * 5 - bookNumOrder, entered from a row's detail
		// button in step 2. It is drawn as three GUILayout areas: item names on the left, values
		// in the middle and, in Korean only, the summary on the right. The name and value columns
		// must list their items in the same order.
		if(infoStep == 6)
		{
			GUILayout.BeginArea (new Rect (popWinRect3.width * 0.05f, popWinRect3.height * 0.03f, popWinRect3.width * 0.25f, popWinRect3.height * 0.92f));
			GUILayout.BeginVertical ();

			if (GameManager.Instance().lang == Language.Korean) {
				GUILayout.Label ("<b><color=#BB00FF><항목></color></b>");
				GUILayout.Label ("<color=#14A1FF>표지이미지</color>");
				// Leaves room beside the cover, whose height is popWinRect2.height * imgSpaceAdj,
				// minus one line of spacing so the following names stay level with their values.
				GUILayout.Space (popWinRect2.height * SubWindow.Instance ().imgSpaceAdj - lineSpaceBookInfo);
				GUILayout.Label ("<color=#14A1FF>이름</color>");
				GUILayout.Label ("<color=#14A1FF>장르</color>");
				GUILayout.Label ("<color=#14A1FF>레벨</color>");
				GUILayout.Label ("<color=#14A1FF>출판사 명성요구치</color>");
				GUILayout.Label ("<color=#14A1FF>저자</color>");
				GUILayout.Label ("<color=#14A1FF>번역자</color>");
				GUILayout.Label ("<color=#14A1FF>가격</color>");
				GUILayout.Label ("<color=#14A1FF>공급율</color>");
				GUILayout.Label ("<color=#14A1FF>페이지수</color>");
				GUILayout.Label ("<color=#14A1FF>칼라타입</color>");
				GUILayout.Label ("<color=#14A1FF>선인세(계약금)</color>");
				GUILayout.Label ("<color=#14A1FF>외국도서 여부</color>");
				GUILayout.Label ("<color=#14A1FF>내용의 퀄리티</color>");
			}
			else if (GameManager.Instance().lang == Language.English) {
				GUILayout.Label ("<b><color=#BB00FF>< Item ></color></b>");
				GUILayout.Label ("<color=#14A1FF>Book cover</color>");
				GUILayout.Space (popWinRect2.height * SubWindow.Instance ().imgSpaceAdj - lineSpaceBookInfo);
				GUILayout.Label ("<color=#14A1FF>Title</color>");
				GUILayout.Label ("<color=#14A1FF>Genre</color>");
				GUILayout.Label ("<color=#14A1FF>Level</color>");
				GUILayout.Label ("<color=#14A1FF>Required Fame</color>");
				GUILayout.Label ("<color=#14A1FF>Author</color>");
				GUILayout.Label ("<color=#14A1FF>Translator</color>");
				GUILayout.Label ("<color=#14A1FF>Price</color>");
				GUILayout.Label ("<color=#14A1FF>Supply ratio</color>");
				GUILayout.Label ("<color=#14A1FF>Pages</color>");
				GUILayout.Label ("<color=#14A1FF>Color type</color>");
				GUILayout.Label ("<color=#14A1FF>Advance (Royalty)</color>");
				GUILayout.Label ("<color=#14A1FF>Foreign Book</color>");
				GUILayout.Label ("<color=#14A1FF>Content's quality</color>");
			}

			GUILayout.EndVertical ();
			GUILayout.EndArea ();

			if (GameManager.Instance().lang == Language.Korean) {
				GUILayout.BeginArea (new Rect (popWinRect3.width * 0.65f, popWinRect3.height * 0.45f, popWinRect3.width * 0.3f, popWinRect3.height * 0.5f));
				GUILayout.BeginVertical ();

				GUILayout.Label ("<color=#14A1FF>요약내용</color>");
				GUILayout.Space (20.0f);

				// The same index expression appears on every value row. Page 1 with the top row
				// chosen (bookNumOrder 5) gives index 0.
				GUILayout.Label ("<color=#FFFFFF>" + pub.bookList [(pageNum * 5) - bookNumOrder].summary + "</color>");

				GUILayout.EndVertical ();
				GUILayout.EndArea ();
			}

			GUILayout.BeginArea (new Rect (popWinRect3.width * 0.35f, popWinRect3.height * 0.03f, popWinRect3.width * 0.4f, popWinRect3.height * 0.92f));
			GUILayout.BeginVertical ();

			// Blank first line pairs with the heading in the name column.
			GUILayout.Label ("");

			if (GameManager.Instance().lang == Language.Korean) {
				// The cover sprite is converted to a texture for the GUILayout label. Korean uses
				// coverImage and English coverImageEng.
				GUILayout.Label (GameManager.Instance().ConvertSpriteToTexture(pub.bookList [pageNum * 5 - bookNumOrder].coverImage), GUILayout.Width (popWinRect2.width * 0.55f), GUILayout.Height (popWinRect2.height * SubWindow.Instance ().imgSpaceAdj));
			}
			else if (GameManager.Instance().lang == Language.English) {
				GUILayout.Label (GameManager.Instance().ConvertSpriteToTexture(pub.bookList [pageNum * 5 - bookNumOrder].coverImageEng), GUILayout.Width (popWinRect2.width * 0.55f), GUILayout.Height (popWinRect2.height * SubWindow.Instance ().imgSpaceAdj));
			}
			GUILayout.Label ("<color=#FFFFFF>" + pub.bookList [pageNum * 5 - bookNumOrder].Name + "</color>");
			GUILayout.Label ("<color=#FFFFFF>" + pub.bookList [pageNum * 5 - bookNumOrder].genreStr + "</color>");
			GUILayout.Label ("<color=#FFFFFF>" + pub.bookList [pageNum * 5 - bookNumOrder].bookLevel.ToString () + "</color>");
			GUILayout.Label ("<color=#FFFFFF>" + pub.bookList [pageNum * 5 - bookNumOrder].requiredFame.ToString () + "</color>");


			if (GameManager.Instance().lang == Language.Korean) {
				GUILayout.Label ("<color=#FFFFFF>" + pub.bookList [pageNum * 5 - bookNumOrder].authorStr + "</color>");
				GUILayout.Label ("<color=#FFFFFF>" + pub.bookList [pageNum * 5 - bookNumOrder].translator + "</color>");
				GUILayout.Label ("<color=#FFFFFF>" + pub.bookList [pageNum * 5 - bookNumOrder].price.ToString () + gmstr[8] + "</color>");
			}
			else if (GameManager.Instance().lang == Language.English) {
				GUILayout.Label ("<color=#FFFFFF>" + pub.bookList [pageNum * 5 - bookNumOrder].authorStrEng + "</color>");
				GUILayout.Label ("<color=#FFFFFF>" + pub.bookList [pageNum * 5 - bookNumOrder].translatorEng + "</color>");
				// Prices are stored in won. English shows them divided by gm.dollarRate, with a
				// leading dollar sign.
				GUILayout.Label ("<color=#FFFFFF>" + "$" + pub.bookList [pageNum * 5 - bookNumOrder].price / gm.dollarRate + "</color>");
			}

			GUILayout.Label ("<color=#FFFFFF>" + pub.bookList [pageNum * 5 - bookNumOrder].supplyRatio.ToString () + "%</color>");
			GUILayout.Label ("<color=#FFFFFF>" + pub.bookList [pageNum * 5 - bookNumOrder].pageNum.ToString () + "</color>");
			GUILayout.Label ("<color=#FFFFFF>" + pub.bookList [pageNum * 5 - bookNumOrder].colorStr + "</color>");
			// The advance is formatted with ReturnSimpleStr, like the other money amounts.
			GUILayout.Label ("<color=#FFFFFF>" + GameManager.Instance().ReturnSimpleStr(pub.bookList [pageNum * 5 - bookNumOrder].contractFee) + "</color>");
			// foreignBook chooses between the yes and no strings.
			GUILayout.Label ("<color=#FFFFFF>" + (pub.bookList [pageNum * 5 - bookNumOrder].foreignBook == true ? gmstr[9] : gmstr[10]) + "</color>");
			GUILayout.Label ("<color=#FFFFFF>" +  pub.bookList [pageNum * 5 - bookNumOrder].contentIndex + "</color>");

			GUILayout.EndVertical ();
			GUILayout.EndArea ();

			// Back returns to the book list on the same page.
			if (GUI.Button (new Rect (popWinRect3.width * 0.4f, popWinRect3.height * 0.9f, popWinRect3.width * 0.15f, popWinRect3.height * 0.08f), gmstr[11])) {
				SoundManager.Instance().Play( SoundManager.Instance().simpleBtnEffect, false );
				infoStep = 2;
			}
		}

		// Book list: five fixed rows at heights 0.03 to 0.71 of the window, showing indices
		// pageNum*5-5 to pageNum*5-1. A row is drawn only when its index is inside the list and
		// the book has a name, so the last page can show fewer rows.
		if(infoStep == 2)
		{
			if (pageNum*5-5 < pub.bookList.Count) {
				if (pub.bookList[pageNum*5-5].Name != null) {
					GUILayout.BeginArea (new Rect (popWinRect3.width * 0.05f, popWinRect3.height * 0.03f, popWinRect3.width * 0.9f, popWinRect3.height * 0.16f));
					GUILayout.BeginHorizontal ();

					if (GameManager.Instance().lang == Language.Korean) {
						GUILayout.Label (GameManager.Instance().ConvertSpriteToTexture(pub.bookList [pageNum*5-5].coverImage), GUILayout.Width (popWinRect3.width * coverWidthAdj), GUILayout.Height (popWinRect3.height * coverHeightAdj));
					}
					else if (GameManager.Instance().lang == Language.English) {
						GUILayout.Label (GameManager.Instance().ConvertSpriteToTexture(pub.bookList [pageNum*5-5].coverImageEng), GUILayout.Width (popWinRect3.width * coverWidthAdj), GUILayout.Height (popWinRect3.height * coverHeightAdj));
					}
					GUILayout.Space (10.0f);

					GUILayout.BeginVertical ();

					GUILayout.Label ("<color=#FFF94A>" + pub.bookList [pageNum*5-5].Name + "</color>");

					GUILayout.BeginHorizontal ();
					GUILayout.Label ("<color=#03A652>" + gmstr[13] + " : " + pub.bookList [pageNum*5-5].genreStr + "</color>");
					GUILayout.Space (popWinRect3.width * spaceAdj);
					GUILayout.Label ("<color=#000000>" + gmstr[14] + " : " + pub.bookList [pageNum*5-5].adsNums.ToString () + "</color>");
					GUILayout.EndHorizontal ();
					GUILayout.BeginHorizontal ();
					GUILayout.Label ("<color=#FF0000>" + gmstr[15] + " : " + pub.bookList [pageNum*5-5].salesVolPub.ToString () + "</color>");
					GUILayout.Space (popWinRect3.width * spaceAdj);
					GUILayout.Label ("<color=#FFFFFF>" + gmstr[16] + " : " + pub.bookList [pageNum*5-5].publisherStock.ToString () + "</color>");
					GUILayout.EndHorizontal ();

					// Records the top row as 5, so the detail view resolves index pageNum * 5 - 5.
					// The lower rows store 4 down to 1.
					if (GUILayout.Button (gmstr[17], GUILayout.Height (popWinRect3.height * 0.05f))) {
						infoStep = 6;
						bookNumOrder = 5;
					}

					GUILayout.EndVertical ();
					GUILayout.EndHorizontal ();
					GUILayout.EndArea ();
				}
			}

			// Second row, index pageNum*5-4; its detail button stores 4.
			if (pageNum*5-4 < pub.bookList.Count) {
				if (pub.bookList[pageNum*5-4].Name != null) {
					GUILayout.BeginArea (new Rect (popWinRect3.width * 0.05f, popWinRect3.height * 0.2f, popWinRect3.width * 0.9f, popWinRect3.height * 0.16f));
					GUILayout.BeginHorizontal ();
					if (GameManager.Instance().lang == Language.Korean) {
						GUILayout.Label (GameManager.Instance().ConvertSpriteToTexture(pub.bookList [pageNum*5-4].coverImage), GUILayout.Width (popWinRect3.width * coverWidthAdj), GUILayout.Height (popWinRect3.height * coverHeightAdj));
					}
					else if (GameManager.Instance().lang == Language.English) {
						GUILayout.Label (GameManager.Instance().ConvertSpriteToTexture(pub.bookList [pageNum*5-4].coverImageEng), GUILayout.Width (popWinRect3.width * coverWidthAdj), GUILayout.Height (popWinRect3.height * coverHeightAdj));
					}
					GUILayout.Space (10.0f);

					GUILayout.BeginVertical ();
					GUILayout.Label ("<color=#FFF94A>" + pub.bookList [pageNum*5-4].Name + "</color>");
					GUILayout.BeginHorizontal ();
					GUILayout.Label ("<color=#03A652>" + gmstr[13] + " : " + pub.bookList [pageNum*5-4].genreStr + "</color>");
					GUILayout.Space (popWinRect3.width * spaceAdj);
					GUILayout.Label ("<color=#000000>" + gmstr[14] + " : " + pub.bookList [pageNum*5-4].adsNums.ToString () + "</color>");
					GUILayout.EndHorizontal ();
					GUILayout.BeginHorizontal ();
					GUILayout.Label ("<color=#FF0000>" + gmstr[15] + " : " + pub.bookList [pageNum*5-4].salesVolPub.ToString () + "</color>");
					GUILayout.Space (popWinRect3.width * spaceAdj);
					GUILayout.Label ("<color=#FFFFFF>" + gmstr[16] + " : " + pub.bookList [pageNum*5-4].publisherStock.ToString () + "</color>");
					GUILayout.EndHorizontal ();

					if (GUILayout.Button (gmstr[17], GUILayout.Height (popWinRect3.height * 0.05f))) {
						infoStep = 6;
						bookNumOrder = 4;
					}

					GUILayout.EndVertical ();
					GUILayout.EndHorizontal ();
					GUILayout.EndArea ();
				}
			}

			// Third row, index pageNum*5-3; its detail button stores 3.
			if (pageNum*5-3 < pub.bookList.Count) {
				if (pub.bookList[pageNum*5-3].Name != null) {
					GUILayout.BeginArea (new Rect (popWinRect3.width * 0.05f, popWinRect3.height * 0.37f, popWinRect3.width * 0.9f, popWinRect3.height * 0.16f));
					GUILayout.BeginHorizontal ();
					if (GameManager.Instance().lang == Language.Korean) {
						GUILayout.Label (GameManager.Instance().ConvertSpriteToTexture(pub.bookList [pageNum*5-3].coverImage), GUILayout.Width (popWinRect3.width * coverWidthAdj), GUILayout.Height (popWinRect3.height * coverHeightAdj));
					}
					else if (GameManager.Instance().lang == Language.English) {
						GUILayout.Label (GameManager.Instance().ConvertSpriteToTexture(pub.bookList [pageNum*5-3].coverImageEng), GUILayout.Width (popWinRect3.width * coverWidthAdj), GUILayout.Height (popWinRect3.height * coverHeightAdj));
					}
					GUILayout.Space (10.0f);

					GUILayout.BeginVertical ();
					GUILayout.Label ("<color=#FFF94A>" + pub.bookList [pageNum*5-3].Name + "</color>");
					GUILayout.BeginHorizontal ();
					GUILayout.Label ("<color=#03A652>" + gmstr[13] + " : " + pub.bookList [pageNum*5-3].genreStr + "</color>");
					GUILayout.Space (popWinRect3.width * spaceAdj);
					GUILayout.Label ("<color=#000000>" + gmstr[14] + " : " + pub.bookList [pageNum*5-3].adsNums.ToString () + "</color>");
					GUILayout.EndHorizontal ();
					GUILayout.BeginHorizontal ();
					GUILayout.Label ("<color=#FF0000>" + gmstr[15] + " : " + pub.bookList [pageNum*5-3].salesVolPub.ToString () + "</color>");
					GUILayout.Space (popWinRect3.width * spaceAdj);
					GUILayout.Label ("<color=#FFFFFF>" + gmstr[16] + " : " + pub.bookList [pageNum*5-3].publisherStock.ToString () + "</color>");
					GUILayout.EndHorizontal ();

					if (GUILayout.Button (gmstr[17], GUILayout.Height (popWinRect3.height * 0.05f))) {
						infoStep = 6;
						bookNumOrder = 3;
					}

					GUILayout.EndVertical ();
					GUILayout.EndHorizontal ();
					GUILayout.EndArea ();
				}
			}

			// Fourth row, index pageNum*5-2; its detail button stores 2.
			if (pageNum*5-2 < pub.bookList.Count) {
				if (pub.bookList[pageNum*5-2].Name != null) {
					GUILayout.BeginArea (new Rect (popWinRect3.width * 0.05f, popWinRect3.height * 0.54f, popWinRect3.width * 0.9f, popWinRect3.height * 0.16f));
					GUILayout.BeginHorizontal ();
					if (GameManager.Instance().lang == Language.Korean) {
						GUILayout.Label (GameManager.Instance().ConvertSpriteToTexture(pub.bookList [pageNum*5-2].coverImage), GUILayout.Width (popWinRect3.width * coverWidthAdj), GUILayout.Height (popWinRect3.height * coverHeightAdj));
					}
					else if (GameManager.Instance().lang == Language.English) {
						GUILayout.Label (GameManager.Instance().ConvertSpriteToTexture(pub.bookList [pageNum*5-2].coverImageEng), GUILayout.Width (popWinRect3.width * coverWidthAdj), GUILayout.Height (popWinRect3.height * coverHeightAdj));
					}
					GUILayout.Space (10.0f);

					GUILayout.BeginVertical ();
					GUILayout.Label ("<color=#FFF94A>" + pub.bookList [pageNum*5-2].Name + "</color>");
					GUILayout.BeginHorizontal ();
					GUILayout.Label ("<color=#03A652>" + gmstr[13] + " : " + pub.bookList [pageNum*5-2].genreStr + "</color>");
					GUILayout.Space (popWinRect3.width * spaceAdj);
					GUILayout.Label ("<color=#000000>" + gmstr[14] + " : " + pub.bookList [pageNum*5-2].adsNums.ToString () + "</color>");
					GUILayout.EndHorizontal ();
					GUILayout.BeginHorizontal ();
					GUILayout.Label ("<color=#FF0000>" + gmstr[15] + " : " + pub.bookList [pageNum*5-2].salesVolPub.ToString () + "</color>");
					GUILayout.Space (popWinRect3.width * spaceAdj);
					GUILayout.Label ("<color=#FFFFFF>" + gmstr[16] + " : " + pub.bookList [pageNum*5-2].publisherStock.ToString () + "</color>");
					GUILayout.EndHorizontal ();

					if (GUILayout.Button (gmstr[17], GUILayout.Height (popWinRect3.height * 0.05f))) {
						infoStep = 6;
						bookNumOrder = 2;
					}

					GUILayout.EndVertical ();
					GUILayout.EndHorizontal ();
					GUILayout.EndArea ();
				}
			}

			// Fifth row, index pageNum*5-1; its detail button stores 1.
			if (pageNum*5-1 < pub.bookList.Count) {
				if (pub.bookList[pageNum*5-1].Name != null) {
					GUILayout.BeginArea (new Rect (popWinRect3.width * 0.05f, popWinRect3.height * 0.71f, popWinRect3.width * 0.9f, popWinRect3.height * 0.16f));
					GUILayout.BeginHorizontal ();
					if (GameManager.Instance().lang == Language.Korean) {
						GUILayout.Label (GameManager.Instance().ConvertSpriteToTexture(pub.bookList [pageNum*5-1].coverImage), GUILayout.Width (popWinRect3.width * coverWidthAdj), GUILayout.Height (popWinRect3.height * coverHeightAdj));
					}
					else if (GameManager.Instance().lang == Language.English) {
						GUILayout.Label (GameManager.Instance().ConvertSpriteToTexture(pub.bookList [pageNum*5-1].coverImageEng), GUILayout.Width (popWinRect3.width * coverWidthAdj), GUILayout.Height (popWinRect3.height * coverHeightAdj));
					}
					GUILayout.Space (10.0f);

					GUILayout.BeginVertical ();
					GUILayout.Label ("<color=#FFF94A>" + pub.bookList [pageNum*5-1].Name + "</color>");
					GUILayout.BeginHorizontal ();
					GUILayout.Label ("<color=#03A652>" + gmstr[13] + " : " + pub.bookList [pageNum*5-1].genreStr + "</color>");
					GUILayout.Space (popWinRect3.width * spaceAdj);
					GUILayout.Label ("<color=#000000>" + gmstr[14] + " : " + pub.bookList [pageNum*5-1].adsNums.ToString () + "</color>");
					GUILayout.EndHorizontal ();
					GUILayout.BeginHorizontal ();
					GUILayout.Label ("<color=#FF0000>" + gmstr[15] + " : " + pub.bookList [pageNum*5-1].salesVolPub.ToString () + "</color>");
					GUILayout.Space (popWinRect3.width * spaceAdj);
					GUILayout.Label ("<color=#FFFFFF>" + gmstr[16] + " : " + pub.bookList [pageNum*5-1].publisherStock.ToString () + "</color>");
					GUILayout.EndHorizontal ();

					if (GUILayout.Button (gmstr[17], GUILayout.Height (popWinRect3.height * 0.05f))) {
						infoStep = 6;
						bookNumOrder = 1;
					}

					GUILayout.EndVertical ();
					GUILayout.EndHorizontal ();
					GUILayout.EndArea ();

				}
			}

			// Page label with a fixed 100 by 50 pixel size.
			GUI.Label (new Rect (popWinRect3.width * 0.45f, popWinRect3.height * 0.86f, 100, 50), pageNum + " " + gmstr[18]);

			if (GUI.Button (new Rect (popWinRect3.width * 0.1f, popWinRect3.height * 0.9f, popWinRect3.width * 0.15f, popWinRect3.height * 0.08f), gmstr[19])) {
				SoundManager.Instance().Play( SoundManager.Instance().simpleBtnEffect, false );
				if (pageNum > 1)
					pageNum--;
			}
			// Next page is allowed while pageNum <= Count / 5. With 12 books Count / 5 is 2, so
			// pages 1 to 3 can be reached and page 3 shows indices 10 and 11.
			if (GUI.Button (new Rect (popWinRect3.width * 0.7f, popWinRect3.height * 0.9f, popWinRect3.width * 0.15f, popWinRect3.height * 0.08f), gmstr[20])) {
				SoundManager.Instance().Play( SoundManager.Instance().simpleBtnEffect, false );
				if (pageNum <= (pub.bookList.Count / 5))
					pageNum++;
			}
			if (GUI.Button (new Rect (popWinRect3.width * 0.4f, popWinRect3.height * 0.9f, popWinRect3.width * 0.15f, popWinRect3.height * 0.08f), gmstr[11])) {
				SoundManager.Instance().Play( SoundManager.Instance().simpleBtnEffect, false );
				infoStep = 1;
			}
		}

		// Publisher statistics in two GUILayout columns that must keep the same row order, names
		// on the left and values on the right. Korean adds an out-of-print-rights row when
		// turnOnStore is set, and the value column adds its row under the same
		// Korean-and-turnOnStore condition, so the rows stay paired. English has this row in
		// neither column.
		if(infoStep == 3)
		{
			GUILayout.BeginArea (new Rect (popWinRect3.width * 0.15f, popWinRect3.height * 0.04f, popWinRect3.width * 0.4f, popWinRect3.height * 0.91f));
			GUILayout.BeginVertical ();


			if (GameManager.Instance().lang == Language.Korean) {
				GUILayout.Label ("<b><color=#BB00FF><항목></color></b>");
				GUILayout.Label ("<color=#14A1FF>명성</color>");
				GUILayout.Label ("<color=#14A1FF>현재직원수</color>");
				GUILayout.Label ("<color=#14A1FF>사무실레벨</color>");
				GUILayout.Label ("<color=#14A1FF>최대 고용가능 직원수</color>");
				GUILayout.Label ("<color=#14A1FF>매니아수</color>");
				GUILayout.Label ("<color=#14A1FF>발간책종수</color>");
				GUILayout.Label ("<color=#14A1FF>총재고수</color>");
				GUILayout.Label ("<color=#14A1FF>총판매량</color>");
				GUILayout.Label ("<color=#14A1FF>전월 판매량</color>");
				GUILayout.Label ("<color=#14A1FF>월간 최대 판매량</color>");
				if(GameManager.Instance().turnOnStore)
					GUILayout.Label ("<color=#14A1FF>보유 절판권수</color>");
				GUILayout.Label ("<color=#14A1FF>보유현금</color>");
				GUILayout.Label ("<color=#14A1FF>총비용</color>");
				GUILayout.Label ("<color=#14A1FF>총수익</color>");
				GUILayout.Label ("<color=#14A1FF>순수익</color>");
				GUILayout.Label ("<color=#FC2421>[총비용상세]</color>");
				GUILayout.Label ("<color=#14A1FF>직원 인건비</color>");
				GUILayout.Label ("<color=#14A1FF>책 제작비</color>");
				GUILayout.Label ("<color=#14A1FF>저자 인세</color>");
				GUILayout.Label ("<color=#14A1FF>광고비</color>");
				GUILayout.Label ("<color=#14A1FF>사무실 임대료,운영비</color>");
				GUILayout.Label ("<color=#14A1FF>도서배송, 처리 및 보관비</color>");
				GUILayout.Label ("<color=#14A1FF>월 대출 상환액</color>");
			} 
			else if (GameManager.Instance().lang == Language.English) {
				GUILayout.Label ("<b><color=#BB00FF>< Item ></color></b>");
				GUILayout.Label ("<color=#14A1FF>Fame</color>");
				GUILayout.Label ("<color=#14A1FF>Current staff members</color>");
				GUILayout.Label ("<color=#14A1FF>Office level</color>");
				GUILayout.Label ("<color=#14A1FF>Limit of staff members</color>");
				GUILayout.Label ("<color=#14A1FF>Mania</color>");
				GUILayout.Label ("<color=#14A1FF>Published book number</color>");
				GUILayout.Label ("<color=#14A1FF>Total stock</color>");
				GUILayout.Label ("<color=#14A1FF>Total sales</color>");
				GUILayout.Label ("<color=#14A1FF>Previous month's sales</color>");
				GUILayout.Label ("<color=#14A1FF>Best monthly sales</color>");
				GUILayout.Label ("<color=#14A1FF>Cash</color>");
				GUILayout.Label ("<color=#14A1FF>Total cost</color>");
				GUILayout.Label ("<color=#14A1FF>Gross profit</color>");
				GUILayout.Label ("<color=#14A1FF>Net profit</color>");
				GUILayout.Label ("<color=#FC2421>[Detail of total cost]</color>");
				GUILayout.Label ("<color=#14A1FF>Payroll cost</color>");
				GUILayout.Label ("<color=#14A1FF>Production cost</color>");
				GUILayout.Label ("<color=#14A1FF>Royalty</color>");
				GUILayout.Label ("<color=#14A1FF>Advertising expenses</color>");
				GUILayout.Label ("<color=#14A1FF>Office rental expenses</color>");
				GUILayout.Label ("<color=#14A1FF>Delivery, handling, storage cost</color>");
				GUILayout.Label ("<color=#14A1FF>Monthly loan repayment</color>");
			}

			GUILayout.EndVertical ();
			GUILayout.EndArea ();

			GUILayout.BeginArea (new Rect (popWinRect3.width * 0.6f, popWinRect3.height * 0.04f, popWinRect3.width * 0.35f, popWinRect3.height * 0.88f));
			GUILayout.BeginVertical ();

			// Blank row pairs with the heading in the name column.
			GUILayout.Label ("");
			GUILayout.Label (pub.Fame.ToString ());

			// gmstr 65 and 66 are the unit suffixes for people and for copies.
			GUILayout.Label (pub.totalStaffNum + " " + gmstr[65]);
			GUILayout.Label (pub.officeLevel.ToString ());
			GUILayout.Label (pub.staffLimit + " " + gmstr[65]);
			GUILayout.Label (pub.mania + " " + gmstr[65]);
			GUILayout.Label (pub.bookNum + " " + gmstr[66]);
			GUILayout.Label (GameManager.Instance().ReturnAllStr (pub.bookStock) + " " + gmstr[66]);
			GUILayout.Label (GameManager.Instance().ReturnAllStr (pub.bookSaleUntilNow) +" " + gmstr[66]);
			// In month 1 there is no previous month, so 0 is shown. Otherwise the entry at
			// gameMonth - 1 of MonthlySalesVol is read.
			if(TimeManager.Instance().gameMonth == 1)
				GUILayout.Label ("0");
			else
				GUILayout.Label (GameManager.Instance().ReturnAllStr (pub.MonthlySalesVol[TimeManager.Instance().gameMonth-1]) + " " + gmstr[66]);
			GUILayout.Label (GameManager.Instance().ReturnAllStr (pub.highBookSaleMonth) + " " + gmstr[66]);
			if (GameManager.Instance().turnOnStore &&  GameManager.Instance().lang == Language.Korean) {
				GUILayout.Label (GameManager.Instance().opRights + "");
			}
			GUILayout.Label (pub.cashStr);

			// Total cost adds the current payroll (staff count times staffCost) to the running
			// production, royalty, ads, office, delivery, storage and loan totals. The net row
			// below is sales money minus this. For example, 2 staff at 3,000,000 plus 10,000,000
			// in other totals gives 16,000,000.
			totalCost = pub.totalStaffNum * pub.staffCost + pub.bookMakeCost + pub.royaltyTotal + pub.adsCostTotal + pub.officeCostTotal + pub.deliveryCostTotal + pub.storageCostTotal + pub.monthLoanTotal;
			GUILayout.Label (GameManager.Instance().ReturnSimpleStr (totalCost));
			GUILayout.Label (GameManager.Instance().ReturnSimpleStr (pub.bookSaleMoneyUntilNow));
			GUILayout.Label (GameManager.Instance().ReturnSimpleStr (pub.bookSaleMoneyUntilNow - totalCost));

			GUILayout.Label ("");
			GUILayout.Label (GameManager.Instance().ReturnSimpleStr (pub.totalStaffNum * pub.staffCost));
			GUILayout.Label (GameManager.Instance().ReturnSimpleStr (pub.bookMakeCost));
			GUILayout.Label (GameManager.Instance().ReturnSimpleStr (pub.royaltyTotal));
			GUILayout.Label (GameManager.Instance().ReturnSimpleStr (pub.adsCostTotal));
			GUILayout.Label (GameManager.Instance().ReturnSimpleStr (pub.officeCostTotal));
			// Delivery and storage share one row, matching the single label that names both.
			GUILayout.Label (GameManager.Instance().ReturnSimpleStr (pub.deliveryCostTotal + pub.storageCostTotal));
			GUILayout.Label (GameManager.Instance().ReturnSimpleStr (pub.monthLoanTotal));

			GUILayout.EndVertical ();
			GUILayout.EndArea ();

			if (GUI.Button (new Rect (popWinRect3.width * 0.4f, popWinRect3.height * 0.9f, popWinRect3.width * 0.15f, popWinRect3.height * 0.08f), gmstr[11])) {
				SoundManager.Instance().Play( SoundManager.Instance().simpleBtnEffect, false );
				infoStep = 1;
			}
		}

		// Sales screen: a book is picked from an eight-cell grid. As drawn here, both chart
		// buttons and the information button only set openInfoWin to false.
		if (infoStep == 4) {
			if (GUI.Button (new Rect (popWinRect3.width * 0.1f, popWinRect3.height * 0.1f, popWinRect3.width * 0.3f, popWinRect3.height * 0.1f), gmstr[28])) {
				SoundManager.Instance().Play( SoundManager.Instance().simpleBtnEffect, false );
				openInfoWin = false;
			}

			if (GUI.Button (new Rect (popWinRect3.width * 0.6f, popWinRect3.height * 0.1f, popWinRect3.width * 0.3f, popWinRect3.height * 0.1f), gmstr[29])) {
				SoundManager.Instance().Play( SoundManager.Instance().simpleBtnEffect, false );
				openInfoWin = false;
			}

			GUI.Label (new Rect (popWinRect3.width * 0.3f, popWinRect3.height * 0.24f, popWinRect3.width * 0.5f, popWinRect3.height * 0.1f), gmstr[30],labelStyle1);

			// Fills the grid from the current page. On the last, partly filled page it copies the
			// remaining names, remembers the final book's cell and blanks the later cells: 11
			// books on page 2 fill cells 0 to 2 with indices 8 to 10 and clear cells 3 to 7.
			// Otherwise it copies a full eight.
			if (pub.bookList.Count < 8 + (pageNum2 - 1) * 8) {
				for (int i = (pageNum2 - 1) * 8; i < pub.bookList.Count; i++) {
					selOwnStr [i - ((pageNum2 - 1) * 8)] = pub.bookList [i].Name;
					if (i == pub.bookList.Count - 1) {
						lastBookCell = i - ((pageNum2 - 1) * 8);
					}
				}
				for (int i = (lastBookCell + 1); i < selOwnStr.Length; i++) {
					selOwnStr [i] = "";
				}
			} else {
				for (int i = (pageNum2 - 1) * 8; i < 8 + (pageNum2 - 1) * 8; i++)
					selOwnStr [i - ((pageNum2 - 1) * 8)] = pub.bookList [i].Name;
			}
			selOwnBook = GUI.SelectionGrid (new Rect (popWinRect3.width * 0.05f, popWinRect3.height * 0.3f, popWinRect2.width * 0.9f, popWinRect2.height * 0.5f), selOwnBook, selOwnStr, 2);
			// Turns the cell into a list index, so cell 3 on page 2 is index 11.
			chosenOwnBook = pageNum2 * 8 - 8 + selOwnBook;

			if (GUI.Button (new Rect (popWinRect3.width * 0.4f, popWinRect3.height * 0.75f, popWinRect3.width * 0.15f, popWinRect3.height * 0.1f), gmstr[31])) {
				SoundManager.Instance().Play( SoundManager.Instance().simpleBtnEffect, false );
				openInfoWin = false;
			}

			if (GUI.Button (new Rect (popWinRect3.width * 0.2f, popWinRect3.height * 0.83f, popWinRect3.width * 0.15f, popWinRect3.height * 0.1f), gmstr[21])) {
				SoundManager.Instance().Play( SoundManager.Instance().simpleBtnEffect, false );
				if (pageNum2 > 1)
					pageNum2--;
			}
			if (GUI.Button (new Rect (popWinRect3.width * 0.6f, popWinRect3.height * 0.83f, popWinRect3.width * 0.15f, popWinRect3.height * 0.1f), gmstr[22])) {
				SoundManager.Instance().Play( SoundManager.Instance().simpleBtnEffect, false );
				// Next is allowed while pageNum2 <= Count / 8, so with 20 books pages 1 to 3 can
				// be reached.
				if (pageNum2 <= (pub.bookList.Count / 8))
					pageNum2++;
			}
			if (GUI.Button (new Rect (popWinRect3.width * 0.4f, popWinRect3.height * 0.9f, popWinRect3.width * 0.15f, popWinRect3.height * 0.08f), gmstr[11])) {
				SoundManager.Instance().Play( SoundManager.Instance().simpleBtnEffect, false );
				infoStep = 1;
			}
		}

		// Goals screen. Four badge pictures reflect achieveBool 14, 3, 7 and 11, followed by a
		// scrolling table of all fifteen goals, each with its reward and whether it has been
		// achieved.
		if(infoStep == 5)
		{
			GUI.Label (new Rect (popWinRect3.width * 0.2f, popWinRect3.height * 0.05f, popWinRect3.width*0.6f, popWinRect3.height*0.2f), gmstr[32],labelStyle1);

			GUI.Label (new Rect (popWinRect3.width*0.45f, popWinRect3.height*0.12f, popWinRect3.width * 0.2f, popWinRect3.height * 0.15f), GameManager.Instance().achieveBool[14] == true ? conqBadge : conqBadgeNone);
			GUI.Label (new Rect (popWinRect3.width*0.2f, popWinRect3.height*0.25f, popWinRect3.width * 0.2f, popWinRect3.height * 0.15f), GameManager.Instance().achieveBool[3] == true ? trophyBadge : trophyBadgeNone);
			GUI.Label (new Rect (popWinRect3.width*0.45f, popWinRect3.height*0.25f, popWinRect3.width * 0.2f, popWinRect3.height * 0.15f), GameManager.Instance().achieveBool[7] == true ? appleBadge : appleBadgeNone);
			GUI.Label (new Rect (popWinRect3.width*0.7f, popWinRect3.height*0.25f, popWinRect3.width * 0.2f, popWinRect3.height * 0.15f), GameManager.Instance().achieveBool[11] == true ? secretBadge : secretBadgeNone);

			GUILayout.BeginArea (new Rect (popWinRect3.width * 0.05f, popWinRect3.height * 0.4f, popWinRect3.width * 0.9f, popWinRect3.height * 0.45f));
			// The returned offset is stored so the scroll position survives to the next event.
			scposition = GUILayout.BeginScrollView (scposition);
			GUILayout.BeginVertical ();

			if (GameManager.Instance().lang == Language.Korean) {
				GUILayout.BeginHorizontal ();
				GUILayout.Label ("목표", labelStyle1);
				GUILayout.FlexibleSpace ();
				GUILayout.Label ("보상", labelStyle1);
				GUILayout.FlexibleSpace ();
				GUILayout.Label ("달성여부", labelStyle1);
				GUILayout.EndHorizontal ();
			} 
			else if (GameManager.Instance().lang == Language.English) {
				GUILayout.BeginHorizontal ();
				GUILayout.Label ("Goal", labelStyle1);
				GUILayout.FlexibleSpace ();
				GUILayout.Label ("Reward", labelStyle1);
				GUILayout.FlexibleSpace ();
				GUILayout.Label ("Achieved", labelStyle1);
				GUILayout.EndHorizontal ();
			}

			GUILayout.Space (20.0f);

			// The loop bound is objectiveStr's length, so the reward arrays, the English arrays
			// and achieveBool must each have at least that many entries.
			for (int i = 0; i < objectiveStr.Length; i++) {
				GUILayout.BeginHorizontal ();
				if (GameManager.Instance().lang == Language.Korean) {
					GUILayout.Label (objectiveStr [i], objecStyle);
					GUILayout.FlexibleSpace ();
					GUILayout.Label (rewardStr [i], rewardStyle);
				}
				else if (GameManager.Instance().lang == Language.English) {
					GUILayout.Label (objectiveStrEng [i], objecStyle);
					GUILayout.FlexibleSpace ();
					GUILayout.Label (rewardStrEng [i], rewardStyle);
				}
				GUILayout.FlexibleSpace ();
				// An achieved goal shows the yes string in objecStyle; any other goal shows the no
				// string in rewardStyle.
				GUILayout.Label (GameManager.Instance().achieveBool [i] == true ? gmstr[9] : gmstr[10], GameManager.Instance().achieveBool [i] == true ? objecStyle : rewardStyle);
				GUILayout.EndHorizontal ();
			}
			GUILayout.FlexibleSpace ();
			GUILayout.EndVertical ();
			GUILayout.EndScrollView ();
			GUILayout.EndArea ();

			if (GUI.Button (new Rect (popWinRect3.width * 0.4f, popWinRect3.height * 0.9f, popWinRect3.width * 0.15f, popWinRect3.height * 0.08f), gmstr[11])) {
				SoundManager.Instance().Play( SoundManager.Instance().simpleBtnEffect, false );
				infoStep = 1;
			}
		}
	}

	#region ProcessFunctions

	/// <summary>
	/// Draws the administration window. adminStep 1 is the menu grid, and Next, drawn at the end,
	/// moves to step 2, where adminType picks the screen. Actions change pub directly and report
	/// through popups, and most of them return to the menu by setting adminStep to 1.
	/// </summary>
	void AdminWin(int windowID)
	{
		if(adminStep == 1)
		{
			if (GameManager.Instance().lang == Language.Korean) {
				// turnOnStore adds the out-of-print cell, which makes adminType 5 selectable.
				if (GameManager.Instance().turnOnStore) {
					adminType = GUI.SelectionGrid (new Rect (popWinRect2.width * 0.1f, popWinRect2.height * 0.13f, popWinRect2.width * 0.8f, popWinRect2.height * 0.6f), adminType, adminStrStore, 3);

				} else {
					adminType = GUI.SelectionGrid (new Rect (popWinRect2.width * 0.1f, popWinRect2.height * 0.13f, popWinRect2.width * 0.8f, popWinRect2.height * 0.6f), adminType, adminStr, 3);
				}
			} 
			else if (GameManager.Instance().lang == Language.English) {
				if (GameManager.Instance().turnOnStore) {
					adminType = GUI.SelectionGrid (new Rect (popWinRect2.width * 0.1f, popWinRect2.height * 0.13f, popWinRect2.width * 0.8f, popWinRect2.height * 0.6f), adminType, adminStrEngStore, 3);
				} else {
					adminType = GUI.SelectionGrid (new Rect (popWinRect2.width * 0.1f, popWinRect2.height * 0.13f, popWinRect2.width * 0.8f, popWinRect2.height * 0.6f), adminType, adminStrEng, 3);
				}
			}
		}

		if(adminStep == 2)
		{
			switch(adminType)
			{
			// Staff hiring: staffType picks a role from a one-column grid, and the current number
			// of staff in each role is listed below.
			case 0:
				if (GameManager.Instance().lang == Language.Korean) {
					GUI.Label (new Rect (popWinRect2.width * 0.4f, popWinRect2.height * 0.04f, 200, 50), "[직원 신규 고용]");
					GUI.Label (new Rect (popWinRect2.width * 0.35f, popWinRect2.height * 0.07f, popWinRect2.width * 0.4f, 50), "비용 : 1인당 월 300만원");
					GUI.Label (new Rect (popWinRect2.width * 0.35f, popWinRect2.height * 0.1f, popWinRect2.width * 0.4f, 50), "최대고용가능 직원수 : " + pub.staffLimit);
					staffType = GUI.SelectionGrid (new Rect (popWinRect2.width * 0.1f, popWinRect2.height * 0.15f, popWinRect2.width * 0.8f, popWinRect2.height * 0.58f), staffType, staffStr, 1);
					GUI.Label (new Rect (popWinRect2.width * 0.4f, popWinRect2.height * 0.75f, popWinRect2.width * 0.5f, 50), "현재 보유 직원 현황");
					GUI.Label (new Rect (popWinRect2.width * 0.05f, popWinRect2.height * 0.8f, popWinRect2.width * 0.95f, 100), "편집 : " + pub.editStaffNum + "명  디자인 : " + pub.designStaffNum + "명  관리 : " + pub.adminStaffNum + "명  마케팅 : " + pub.salesStaffNum + "명  경영기획 : " + pub.planStaffNum + "명");
				}
				else if (GameManager.Instance().lang == Language.English) {
					GUI.Label (new Rect (popWinRect2.width * 0.4f, popWinRect2.height * 0.04f, 200, 50), "[Staff hiring]");
					GUI.Label (new Rect (popWinRect2.width * 0.3f, popWinRect2.height * 0.07f, popWinRect2.width * 0.5f, 50), "Cost : $3,000 monthly per staff member");
					GUI.Label (new Rect (popWinRect2.width * 0.4f, popWinRect2.height * 0.1f, popWinRect2.width * 0.5f, 50), "Max staff limit : " + pub.staffLimit);
					staffType = GUI.SelectionGrid (new Rect (popWinRect2.width * 0.1f, popWinRect2.height * 0.15f, popWinRect2.width * 0.8f, popWinRect2.height * 0.58f), staffType, staffStrEng, 1);
					GUI.Label (new Rect (popWinRect2.width * 0.35f, popWinRect2.height * 0.75f, popWinRect2.width * 0.5f, 50), "Current state of staff");
					GUI.Label (new Rect (popWinRect2.width * 0.05f, popWinRect2.height * 0.8f, popWinRect2.width * 0.95f, 100), "Editing : " + pub.editStaffNum + " Design : " + pub.designStaffNum + " Administration : " + pub.adminStaffNum + " Marketing : " + pub.salesStaffNum + " Business plan : " + pub.planStaffNum);
				}
				if (GUI.Button (new Rect (popWinRect2.width * 0.2f, popWinRect2.height * 0.85f, Screen.width * 0.15f, Screen.height * 0.08f), gmstr[23])) {
					SoundManager.Instance().Play( SoundManager.Instance().simpleBtnEffect, false );
					adminStep = 1;
				}
				// Hire always returns to the menu. It first requires total staff below staffLimit,
				// then refuses any role that already has 4; only after both checks does it show
				// the hired message and call Hiring. With staffLimit 5 and 5 staff, the
				// office-capacity message appears and nothing changes.
				if (GUI.Button (new Rect (popWinRect2.width * 0.6f, popWinRect2.height * 0.85f, Screen.width * 0.15f, Screen.height * 0.08f), gmstr[24])) {
					SoundManager.Instance().Play( SoundManager.Instance().simpleBtnEffect, false );
					adminStep = 1;
					if (pub.staffLimit > pub.totalStaffNum) {
						if (((staffType == 4) && (pub.planStaffNum == 4)) || ((staffType == 0) && (pub.editStaffNum == 4)) || ((staffType == 1) && (pub.designStaffNum == 4)) || ((staffType == 2) && (pub.adminStaffNum == 4)) || ((staffType == 3) && (pub.salesStaffNum == 4))) {
							sub1.PopupMsgFunc (gmstr[33]);
						}
						else {
							if (GameManager.Instance().lang == Language.Korean) {
								sub1.PopupMsgFunc (typeStr [staffType] + gmstr[34]);
							} 
							else if (GameManager.Instance().lang == Language.English) {
								sub1.PopupMsgFunc (typeStrEng [staffType] + gmstr[34]);
							}
							Hiring (staffType);
						}
					} else {
						sub1.PopupMsgFunc (gmstr[35]);
					}
				}
				break;
			// Strategy cards. A card index is usable only up to planStaffNum * 2 - 1: with 2
			// planning staff cards 0 to 3 are open, and card 4 needs a third. With no planning
			// staff no card is usable.
			case 1:
				GUI.Label (new Rect (popWinRect2.width*0.35f, 35, popWinRect2.width * 0.5f, 50), gmstr[36]);
				if (GameManager.Instance().lang == Language.Korean) {
					stratCard = GUI.SelectionGrid (new Rect (popWinRect2.width * 0.05f, popWinRect2.height * 0.1f, popWinRect2.width * 0.9f, popWinRect2.height * 0.6f), stratCard, stratStr, 3);
					// A used card shows its remaining cooldown. In Korean it also reports an
					// effect still running while effectEnd is false and effectTime is nonzero.
					if (pub.strCard [stratCard].used == true) {
						GUI.Label (new Rect (popWinRect2.width * 0.3f, popWinRect2.height * 0.75f, 400, 50), "현재 남은 쿨타임 - " + pub.strCard [stratCard].curCoolTime + "일");
						if ((pub.strCard [stratCard].effectEnd == false) && (pub.strCard [stratCard].effectTime != 0)) {
							GUI.Label (new Rect (popWinRect2.width * 0.3f, popWinRect2.height * 0.78f, 300, 50), "현재 효과 적용중");
						}
					} else {
						GUI.Label (new Rect (popWinRect2.width * 0.4f, popWinRect2.height * 0.75f, 300, 50), "현재 미사용중");
						if (((pub.planStaffNum)*(2) - 1 < stratCard) || (pub.planStaffNum == 0)) {
							GUI.Label (new Rect (popWinRect2.width * 0.2f, popWinRect2.height * 0.8f, popWinRect2.width*0.7f, 50), "사용하려면 경영기획 직원이 더 필요합니다.");
						}
					}
				}
				else if (GameManager.Instance().lang == Language.English) {
					stratCard = GUI.SelectionGrid (new Rect (popWinRect2.width * 0.05f, popWinRect2.height * 0.1f, popWinRect2.width * 0.9f, popWinRect2.height * 0.6f), stratCard, stratStrEng, 3);
					if (pub.strCard [stratCard].used == true) {
						GUI.Label (new Rect (popWinRect2.width * 0.3f, popWinRect2.height * 0.75f, 400, 50), "Remaining cooltime - " + pub.strCard [stratCard].curCoolTime + "day");
					} else {
						GUI.Label (new Rect (popWinRect2.width * 0.4f, popWinRect2.height * 0.75f, 300, 50), "Currently unused");
						if (((pub.planStaffNum)*(2) - 1 < stratCard) || (pub.planStaffNum == 0)) {
							GUI.Label (new Rect (popWinRect2.width * 0.2f, popWinRect2.height * 0.8f, popWinRect2.width*0.7f, 50), "You need more business planning staff to use this card.");
						}
					}
				}
				if (GUI.Button (new Rect (popWinRect2.width * 0.2f, popWinRect2.height * 0.85f, Screen.width * 0.15f, Screen.height * 0.08f), gmstr[23])) {
					SoundManager.Instance().Play( SoundManager.Instance().simpleBtnEffect, false );

					adminStep = 1;
				}
				// Execute checks, in order: free version, enough planning staff, a paid card not
				// yet bought, and a card still cooling down. Only when all of them pass does it
				// return to the menu, announce the card and call RunStratCard. The message for an
				// unbought card is inline Korean text.
				if (GUI.Button (new Rect (popWinRect2.width * 0.6f, popWinRect2.height * 0.85f, Screen.width * 0.15f, Screen.height * 0.08f), gmstr[25])) {
					SoundManager.Instance().Play( SoundManager.Instance().simpleBtnEffect, false );

					// 카드 실행
					if (GameManager.Instance().freeVersion) {
						sub1.PopupMsgFunc (gmstr[37]);
					} 
					else if (((pub.planStaffNum) * (2) - 1 < stratCard) || (pub.planStaffNum == 0)) {
						sub1.PopupMsgFunc (gmstr[38]);
					}
					else if(pub.strCard[stratCard].paid == false && pub.strCard[stratCard].paidItem == true)
						SubWindow.Instance ().PopupMsgFunc ("이 전략카드는 아이템 상점에서 구매를 해야 활성화 됩니다.");
					else {
						if (pub.strCard [stratCard].used == true) {
							sub1.PopupMsgFunc (gmstr[39]);
						}
						else {
							adminStep = 1;
							if (GameManager.Instance().lang == Language.Korean) {
								sub1.PopupMsgFunc (stratTitleStr [stratCard] + gmstr[40]);
							} 
							else if (GameManager.Instance().lang == Language.English) {
								sub1.PopupMsgFunc (stratTitleStrEng [stratCard] + gmstr[40]);
							}
							RunStratCard (stratCard);
						}
					}
				}
				break;
			// Prices and supply ratios, driven by adminStep2. The Cancel button below is drawn on
			// every sub-step and resets both step fields.
			case 2:
				GUI.Label (new Rect ((popWinRect2.width / 2.0f) - 120.0f, 30.0f, 350, 50), gmstr[41]);
				if(adminStep2 == 1)
				{
					// The caption shows the publisher-wide ratio shareRatio. Pressing it goes to
					// sub-step 2 to change the ratio of every book.
					if(GUI.Button(new Rect (popWinRect2.width*0.2f,popWinRect2.height*0.08f,popWinRect2.width*0.6f,popWinRect2.height*0.05f),gmstr[42] + pub.shareRatio + "%"))
					{
						SoundManager.Instance().Play( SoundManager.Instance().simpleBtnEffect, false );
						adminStep2 = 2;
					}
					// Goes to sub-step 5, which changes the price of every book by one percentage.
					if(GUI.Button(new Rect (popWinRect2.width*0.2f,popWinRect2.height*0.14f,popWinRect2.width*0.6f,popWinRect2.height*0.05f),gmstr[43]))
					{
						SoundManager.Instance().Play( SoundManager.Instance().simpleBtnEffect, false );
						adminStep2 = 5;
					}

					// Same grid filling as the sales screen, with each cell also showing the
					// book's price and supply ratio.
					if (pub.bookList.Count < 8 + (pageNum2 - 1) * 8) {
						for (int i = (pageNum2 - 1) * 8; i < pub.bookList.Count; i++) {
							selOwnStr [i - ((pageNum2 - 1) * 8)] = pub.bookList [i].Name + "\n" + gmstr[44] + " : " + pub.bookList [i].price + "   " + gmstr[45] + " : " + pub.bookList [i].supplyRatio;
							if (i == pub.bookList.Count - 1) {
								lastBookCell = i - ((pageNum2 - 1) * 8);
							}
						}
						for (int i = (lastBookCell + 1); i < selOwnStr.Length; i++) {
							selOwnStr [i] = "";
						}
					} else {
						for (int i = (pageNum2 - 1) * 8; i < 8 + (pageNum2 - 1) * 8; i++)
							selOwnStr [i - ((pageNum2 - 1) * 8)] = pub.bookList [i].Name + "\n" + gmstr[44] + " : " + pub.bookList [i].price + "   " + gmstr[45] + " : " + pub.bookList [i].supplyRatio;
					}
					selOwnBook = GUI.SelectionGrid (new Rect (popWinRect2.width * 0.05f, popWinRect2.height * 0.22f, popWinRect2.width * 0.9f, popWinRect2.height * 0.5f), selOwnBook, selOwnStr, 2);

					if (GUI.Button (new Rect (popWinRect2.width * 0.2f, popWinRect2.height * 0.75f, Screen.width * 0.15f, Screen.height * 0.08f), gmstr[21])) {
						SoundManager.Instance().Play( SoundManager.Instance().simpleBtnEffect, false );
						if (pageNum2 > 1)
							pageNum2--;
					}
					if (GUI.Button (new Rect (popWinRect2.width * 0.6f, popWinRect2.height * 0.75f, Screen.width * 0.15f, Screen.height * 0.08f), gmstr[22])) {
						SoundManager.Instance().Play( SoundManager.Instance().simpleBtnEffect, false );
						if (pageNum2 <= (pub.bookList.Count / 8))
							pageNum2++;
					}

					// chosenOwnBook is updated only on this sub-step, so sub-steps 3 and 4 work on
					// the book picked here.
					chosenOwnBook = pageNum2 * 8 - 8 + selOwnBook;
				}

				// Sub-steps 2 and 3 share the ratio grid. Change applies the ratio to every book
				// and to shareRatio in step 2, or only to the chosen book in step 3, then returns
				// to step 1.
				if(adminStep2 == 2 || adminStep2 == 3)
				{
					selectedRatio = GUI.SelectionGrid(new Rect(popWinRect2.width*0.1f, popWinRect2.height*0.2f, popWinRect2.width*0.8f, popWinRect2.height*0.6f), selectedRatio, ratioStr, 3);
					if(GUI.Button(new Rect (popWinRect2.width*0.6f, popWinRect2.height*0.85f, Screen.width*0.15f, Screen.height*0.08f),gmstr[46]))
					{
						SoundManager.Instance().Play( SoundManager.Instance().simpleBtnEffect, false );
						if(adminStep2 == 2)
						{
							if (GameManager.Instance().lang == Language.Korean) {
								SubWindow.Instance().PopupMsgFunc("모든 책의 공급율이 " + ratioInt[selectedRatio] + "%로 변경되었습니다.");
							}
							else if (GameManager.Instance().lang == Language.English) {
								SubWindow.Instance().PopupMsgFunc("Supply ratio of all books changed to " + ratioInt[selectedRatio] + "%.");
							}
							foreach(Book b in pub.bookList)
							{
								b.supplyRatio = ratioInt[selectedRatio];
							}
							adminStep2 = 1;
							pub.shareRatio = ratioInt[selectedRatio];
						}
						else if(adminStep2 == 3)
						{
							if (GameManager.Instance().lang == Language.Korean) {
								SubWindow.Instance().PopupMsgFunc(pub.bookList[chosenOwnBook].Name + " 의 공급율이 " + ratioInt[selectedRatio] + "%로 변경되었습니다.");
							}
							else if (GameManager.Instance().lang == Language.English) {
								SubWindow.Instance().PopupMsgFunc("Supply ration of " + pub.bookList[chosenOwnBook].Name + " changed to " + ratioInt[selectedRatio] + "%.");
							}
							pub.bookList[chosenOwnBook].supplyRatio = ratioInt[selectedRatio];
							adminStep2 = 1;
						}
					}
				}

				// Single-book price. The preview is price * (1 + percent / 100), truncated, then
				// capped at ten times the book's averagePrice. Price 15,000 with -50% gives 7,500,
				// and -100% gives 0.
				if(adminStep2 == 4)
				{
					if (GameManager.Instance().lang == Language.Korean) {
						GUI.Label (new Rect (popWinRect2.width * 0.05f, popWinRect2.height * 0.15f, popWinRect2.width * 0.9f, 150), "소비자 가격을 해당 책 장르의 평균가의 10배이상으로 변경할 수는 없습니다.");
						GUI.Label (new Rect (popWinRect2.width*0.2f, popWinRect2.height*0.1f, popWinRect2.width*0.7f, 150), pub.bookList[chosenOwnBook].Name + " 의 기존 가격 : " + pub.bookList[chosenOwnBook].price + "원");
						GUI.Label (new Rect (popWinRect2.width*0.35f, popWinRect2.height*0.75f, popWinRect2.width*0.6f, 50), "변경후 가격 : " + changedPrice + "원");
					}
					else if (GameManager.Instance().lang == Language.English) {
						GUI.Label (new Rect (popWinRect2.width * 0.05f, popWinRect2.height * 0.15f, popWinRect2.width * 0.9f, 150), "You cannot change the price of the book over 10 times of that genre's average price.");
						GUI.Label (new Rect (popWinRect2.width*0.2f, popWinRect2.height*0.1f, popWinRect2.width*0.7f, 150), pub.bookList[chosenOwnBook].Name + "'s price : $" + pub.bookList [chosenOwnBook].price / gm.dollarRate);
						GUI.Label (new Rect (popWinRect2.width*0.35f, popWinRect2.height*0.75f, popWinRect2.width*0.6f, 50), "Changed price : $" + changedPrice / gm.dollarRate);
					}
					priceChange = GUI.SelectionGrid(new Rect(popWinRect2.width*0.1f, popWinRect2.height*0.2f, popWinRect2.width*0.8f, popWinRect2.height*0.5f), priceChange, priceStr, 3);
					changedPrice = (int)(pub.bookList[chosenOwnBook].price * (1f + priceInt[priceChange] / 100f));
					// The cap applies only upward; a lower result is kept as computed.
					if(changedPrice > pub.bookList[chosenOwnBook].averagePrice*10)
					{
						changedPrice = pub.bookList[chosenOwnBook].averagePrice*10;
					}
					if(GUI.Button(new Rect (popWinRect2.width*0.6f, popWinRect2.height*0.85f, Screen.width*0.15f, Screen.height*0.08f),gmstr[46]))
					{
						SoundManager.Instance().Play( SoundManager.Instance().simpleBtnEffect, false );
						pub.bookList[chosenOwnBook].price = changedPrice;
						if (GameManager.Instance().lang == Language.Korean) {
							SubWindow.Instance().PopupMsgFunc(pub.bookList[chosenOwnBook].Name + " 의 소비자 가격이 " + changedPrice + "원으로 변경되었습니다.");
						}
						else if (GameManager.Instance().lang == Language.English) {
							SubWindow.Instance().PopupMsgFunc("Price of " + pub.bookList[chosenOwnBook].Name + " changed to $" + changedPrice / gm.dollarRate + ".");
						}
						adminStep2 = 1;
					}
				}

				// All-book price change. Each book's price gains its truncated percentage and is
				// then capped at ten times its averagePrice: 12,345 with +10% gains 1,234 and
				// becomes 13,579.
				if(adminStep2 == 5)
				{
					priceChange = GUI.SelectionGrid(new Rect(popWinRect2.width*0.1f, popWinRect2.height*0.2f, popWinRect2.width*0.8f, popWinRect2.height*0.5f), priceChange, priceStr, 3);
					if(GUI.Button(new Rect (popWinRect2.width*0.6f, popWinRect2.height*0.85f, Screen.width*0.15f, Screen.height*0.08f),gmstr[46]))
					{
						SoundManager.Instance().Play( SoundManager.Instance().simpleBtnEffect, false );
						for(int i=0; i<pub.bookList.Count; i++)
						{
							pub.bookList[i].price += (int)(pub.bookList[i].price*(priceInt[priceChange] / 100f));
							if(pub.bookList[i].price > pub.bookList[i].averagePrice*10)
							{
								pub.bookList[i].price = pub.bookList[i].averagePrice*10;
							}
						}
						if (GameManager.Instance().lang == Language.Korean) {
							SubWindow.Instance().PopupMsgFunc("모든 책의 소비자 가격이 " + priceInt[priceChange] + "% 만큼 변경되었습니다.");
						}
						else if (GameManager.Instance().lang == Language.English) {
							SubWindow.Instance().PopupMsgFunc("Price of all books changed by " + priceInt[priceChange] + "%.");
						}
						adminStep2 = 1;
					}
				}

				// Cancel resets both steps, so the next visit starts at the book list.
				if(GUI.Button(new Rect (popWinRect2.width*0.2f, popWinRect2.height*0.85f, Screen.width*0.15f, Screen.height*0.08f),gmstr[23]))
				{
					SoundManager.Instance().Play( SoundManager.Instance().simpleBtnEffect, false );

					adminStep = 1;
					adminStep2 = 1;
				}
				// The Price and Ratio buttons advance only when chosenOwnBook lies inside the
				// list, which rules out the blank cells.
				if(adminStep2 == 1)
				{
					if(GUI.Button(new Rect (popWinRect2.width*0.4f, popWinRect2.height*0.85f, Screen.width*0.15f, Screen.height*0.08f),gmstr[47]))
					{
						SoundManager.Instance().Play( SoundManager.Instance().simpleBtnEffect, false );
						if(chosenOwnBook < pub.bookList.Count && pub.bookList[chosenOwnBook] != null)
						{
							adminStep2 = 4;
						}
					}
					if(GUI.Button(new Rect (popWinRect2.width*0.6f, popWinRect2.height*0.85f, Screen.width*0.15f, Screen.height*0.08f),gmstr[48]))
					{
						SoundManager.Instance().Play( SoundManager.Instance().simpleBtnEffect, false );
						if(chosenOwnBook < pub.bookList.Count && pub.bookList[chosenOwnBook] != null)
						{
							adminStep2 = 3;
						}
					}
				}
				break;
			// Office screen: shows the current level and, below level 5, the next one. OK upgrades
			// the office.
			case 3:
				GUI.Label (new Rect ((popWinRect2.width / 2.0f) - 60.0f, 50.0f, 250, 50), gmstr[49]);
				if (GameManager.Instance().lang == Language.Korean) {
					GUI.Box (new Rect (popWinRect2.width * 0.2f, popWinRect2.height * 0.15f, popWinRect2.width * 0.6f, popWinRect2.height * 0.25f), "<b><color=#BB00FF>현재 사무실 레벨 : " + pub.officeLevel + "\n\n</color></b>" + officeStr [pub.officeLevel - 1]);
					if (pub.officeLevel != 5) {
						GUI.Box (new Rect (popWinRect2.width * 0.2f, popWinRect2.height * 0.45f, popWinRect2.width * 0.6f, popWinRect2.height * 0.25f), "<b><color=#BB00FF>다음 사무실 레벨 : " + (pub.officeLevel + 1) + "\n\n</color></b>" + officeStr [pub.officeLevel]);
						GUI.Label (new Rect (popWinRect2.width * 0.3f, popWinRect2.height * 0.75f, 450, 50), "업그레이드 하시겠습니까?");
					} else {
						GUI.Label (new Rect (popWinRect2.width * 0.3f, popWinRect2.height * 0.65f, 450, 50), "사무실이 최대 레벨에 도달했습니다.");
					}
				} 
				else if (GameManager.Instance().lang == Language.English) {
					GUI.Box (new Rect (popWinRect2.width * 0.2f, popWinRect2.height * 0.15f, popWinRect2.width * 0.6f, popWinRect2.height * 0.25f), "<b><color=#BB00FF>Current office level : " + pub.officeLevel + "\n\n</color></b>" + officeStrEng[pub.officeLevel - 1]);
					if (pub.officeLevel != 5) {
						GUI.Box (new Rect (popWinRect2.width * 0.2f, popWinRect2.height * 0.45f, popWinRect2.width * 0.6f, popWinRect2.height * 0.25f), "<b><color=#BB00FF>Next office level : " + (pub.officeLevel + 1) + "\n\n</color></b>" + officeStrEng [pub.officeLevel]);
						GUI.Label (new Rect (popWinRect2.width * 0.3f, popWinRect2.height * 0.75f, 350, 50), "Will you upgrade?");
					} else {
						GUI.Label (new Rect (popWinRect2.width * 0.3f, popWinRect2.height * 0.65f, 450, 50), "Max. office level reached.");
					}
				}
				if (GUI.Button (new Rect (popWinRect2.width * 0.2f, popWinRect2.height * 0.85f, Screen.width * 0.15f, Screen.height * 0.08f), gmstr[23])) {
					SoundManager.Instance().Play( SoundManager.Instance().simpleBtnEffect, false );

					adminStep = 1;
				}
				if (GUI.Button (new Rect (popWinRect2.width * 0.6f, popWinRect2.height * 0.85f, Screen.width * 0.15f, Screen.height * 0.08f), gmstr[26])) {
					SoundManager.Instance().Play( SoundManager.Instance().simpleBtnEffect, false );
					//사무실 업그레이드
					if (pub.officeLevel != 5) {
						// Cash is compared with the stored cost before any reduction. When
						// costReduction is nonzero the reduced amount is written into officeCost
						// and charged, so 10,000,000 with 15 becomes 8,500,000.
						if (pub.cash < officeCost [pub.officeLevel - 1]) {
							//레벨 업에 필요한 자금 부족
							SubWindow.Instance ().PopupMsgFunc (gmstr[52]);
						} else {
							if (GameManager.Instance().lang == Language.Korean) {
								SubWindow.Instance ().PopupMsgFunc ("사무실을 업그레이드 하였습니다! 출판사의 명성이 " + officeUpFame [pub.officeLevel - 1] + "상승했습니다.");
							}
							else if (GameManager.Instance().lang == Language.English) {
								SubWindow.Instance ().PopupMsgFunc ("Office was upgraded! Publisher's fame increased by " + officeUpFame [pub.officeLevel - 1]);
							}
							if (pub.costReduction != 0) {
								officeCost [pub.officeLevel - 1] -= (officeCost [pub.officeLevel - 1] * pub.costReduction) / 100;
								MsgWindow.SystemMsg (gmstr[53], msgType.events);
							}

							// The charge and the fame bonus read index officeLevel - 1 for the
							// level being left, so they must come before officeLevel++.
							pub.cash -= officeCost [pub.officeLevel - 1];
							pub.Fame += officeUpFame [pub.officeLevel - 1];
							pub.officeLevel++;

							UIManager.Instance.ChangeBackRight();

							// Sets the staff limit and the monthly office cost for the new level,
							// matching the officeStr texts. A random sprite from that level's
							// array replaces the office picture, and CalculMonthlyCost then
							// refreshes the publisher's monthly costs.
							switch (pub.officeLevel) {
						case 2:
							pub.staffLimit = 5;
							pub.officeCostMonthly = 1500000;
							//office image change
							mainoffImg.sprite = PublisherManager.Instance().office2lvImg [Random.Range (0, PublisherManager.Instance().office2lvImg.Length)];
							break;
						case 3:
							pub.staffLimit = 9;
							pub.officeCostMonthly = 3000000;
							//office image change
							mainoffImg.sprite = PublisherManager.Instance().office3lvImg [Random.Range (0, PublisherManager.Instance().office3lvImg.Length)];
							break;
						case 4:
							pub.staffLimit = 12;
							pub.officeCostMonthly = 6000000;
							//office image change
							mainoffImg.sprite = PublisherManager.Instance().office4lvImg [Random.Range (0, PublisherManager.Instance().office4lvImg.Length)];
							break;
						case 5:
							pub.staffLimit = 15;
							pub.officeCostMonthly = 12000000;
							//office image change
							mainoffImg.sprite = PublisherManager.Instance().office5lvImg [Random.Range (0, PublisherManager.Instance().office5lvImg.Length)];
							break;
							}
							PublisherManager.Instance ().CalculMonthlyCost ();
							adminStep = 1;
						}
					} 
					else {
						//maximum level already reached.
						adminStep = 1;
					}
				}
				break;
			// Funding: step 1 picks fundType and step 2 shows that option. fundType 0 disposes of
			// the stock, 1 to 4 borrow and 5 repays.
			case 4:
				GUI.Label (new Rect ((popWinRect2.width / 2.0f) - 50.0f, 50.0f, 250, 50), gmstr[54]);

				if(fundStep == 1)
				{
					if (GameManager.Instance().lang == Language.Korean) {
						fundType = GUI.SelectionGrid(new Rect(popWinRect2.width*0.05f, popWinRect2.height*0.15f, popWinRect2.width*0.9f, popWinRect2.height*0.65f), fundType, fundStr, 1);
					} 
					else if (GameManager.Instance().lang == Language.English) {
						fundType = GUI.SelectionGrid(new Rect(popWinRect2.width*0.05f, popWinRect2.height*0.15f, popWinRect2.width*0.9f, popWinRect2.height*0.65f), fundType, fundStrEng, 1);
					}
				}
				else if(fundStep == 2)
				{
					if(fundType != 0 && fundType != 5)
					{
						if (GameManager.Instance().lang == Language.Korean) {
							GUI.Label(new Rect(popWinRect2.width*0.1f, popWinRect2.height*0.12f, popWinRect2.width*0.8f, 100), gmstr[55] + "대출시 대출기간은 " + fundPeriod[fundType-1] + "개월이며 매월마다 원금과 이자를 갚아나가게 됩니다.");
						} 
						else if (GameManager.Instance().lang == Language.English) {
							GUI.Label(new Rect(popWinRect2.width*0.1f, popWinRect2.height*0.12f, popWinRect2.width*0.8f, 100), gmstr[55] + "The loan period is " + fundPeriod[fundType-1] + " months, you should pay off the principal and interest monthly.");
						}
						// Collateral estimate: stock at 30% of the average price, plus 1,000,000
						// per office level above 1, plus cash, plus 10,000 per fame point. Stock
						// of 1,000 at 15,000, level 2, cash 3,000,000 and fame 100 give 4,500,000
						// + 1,000,000 + 3,000,000 + 1,000,000 = 9,500,000.
						assets = (long)((long)pub.bookStock*pub.averageBookPrice*0.3f + ((pub.officeLevel-1)*1000000) + pub.cash + (pub.Fame*10000));
					}

					switch(fundType)
					{
					case 0:
						// Disposal pays 30% of the average price for the whole stock, so 1,000
						// copies at 15,000 yield 4,500,000.
						long disposalAmt = (long)((long)pub.bookStock*pub.averageBookPrice*0.3f);
						if (GameManager.Instance().lang == Language.Korean) {
							GUI.Box (new Rect (popWinRect2.width * 0.1f, popWinRect2.height * 0.15f, popWinRect2.width * 0.8f, 200), "현재 보유하고 있는 모든 책의 재고량 합계 : " + pub.bookStock + "권\n\n" + "매각시 금액 (모든 책의 평균정가의 30%) : " + GameManager.Instance().ReturnSimpleStr (disposalAmt) + "원");
						} 
						else if (GameManager.Instance().lang == Language.English) {
							GUI.Box (new Rect (popWinRect2.width * 0.1f, popWinRect2.height * 0.15f, popWinRect2.width * 0.8f, 200), "Total stock of all books : " + pub.bookStock + " copies\n\nPrice when selling (30% of average price of all books) : " + GameManager.Instance().ReturnSimpleStr (disposalAmt));
						}
						GUI.Label(new Rect(popWinRect2.width*0.2f, popWinRect2.height*0.55f, popWinRect2.width*0.6f, 100), gmstr[56]);
						if(GUI.Button(new Rect (popWinRect2.width*0.2f, popWinRect2.height*0.85f, popWinRect3.width*0.15f, popWinRect3.height*0.1f),gmstr[11]))
						{
							SoundManager.Instance().Play( SoundManager.Instance().simpleBtnEffect, false );
							fundStep--;
						}
						if(GUI.Button(new Rect (popWinRect2.width*0.6f, popWinRect2.height*0.85f, popWinRect3.width*0.15f, popWinRect3.height*0.1f),gmstr[26]))
						{
							SoundManager.Instance().Play( SoundManager.Instance().simpleBtnEffect, false );
							// Refused while usedBookDisposal is set. Otherwise it credits the
							// cash, zeroes every book's publisherStock and the total stock, and
							// sets the flag.
							if(pub.usedBookDisposal == true)
							{
								SubWindow.Instance().PopupMsgFunc(gmstr[57]);
							}
							else
							{
								pub.usedBookDisposal = true;
								pub.cash += disposalAmt;
								foreach(Book b in pub.bookList)
								{
									b.publisherStock = 0;
								}
								pub.bookStock = 0;
								if (GameManager.Instance().lang == Language.Korean) {
									SubWindow.Instance().PopupMsgFunc("모든 책의 재고를 처분했고 대금으로 " + GameManager.Instance().ReturnSimpleStr(disposalAmt) + "원을 수령했습니다.");
								}
								else if (GameManager.Instance().lang == Language.English) {
									SubWindow.Instance().PopupMsgFunc("Stock of all books was disposed. " + GameManager.Instance().ReturnSimpleStr(disposalAmt) + " received as payment.");
								}
							}
							fundStep = 1;
						}
						break;
					// Type 1 offers half of the assets and about 90% of them, each capped at
					// 10,000,000. When the assets are not positive, both offers show the cap. With
					// 9,500,000 in assets the offers are 4,750,000 and about 8,550,000.
					case 1:
						fundAmtStr = new string[2];
						if(assets/2 > 0)
						{
							if(assets/2 < 10000000)
							{
								fundAmtStr[0] = (assets/2).ToString();
							}
							else
							{
								fundAmtStr[0] = "10000000";
							}
						}
						else
						{
							fundAmtStr[0] = "10000000";
						}
						// Adds thousands separators to the digit string. "4750000" has 7
						// characters and becomes "4,750000" and then "4,750,000"; strings of 10 or
						// more characters get three commas. The currency suffix is added
						// afterwards.
						if(fundAmtStr[0].Length >= 10)
						{
							fundAmtStr[0] = fundAmtStr[0].Insert(fundAmtStr[0].Length - 9, ",");
							fundAmtStr[0] = fundAmtStr[0].Insert(fundAmtStr[0].Length - 6, ",");
							fundAmtStr[0] = fundAmtStr[0].Insert(fundAmtStr[0].Length - 3, ",");
						}
						else if(fundAmtStr[0].Length >= 7)
						{
							fundAmtStr[0] = fundAmtStr[0].Insert(fundAmtStr[0].Length - 6, ",");
							fundAmtStr[0] = fundAmtStr[0].Insert(fundAmtStr[0].Length - 3, ",");
						}
						else if(fundAmtStr[0].Length >= 4)
						{
							fundAmtStr[0] = fundAmtStr[0].Insert(fundAmtStr[0].Length - 3, ",");
						}
						fundAmtStr[0] += gmstr[8];
						if((long)(assets*0.9f) > 0)
						{
							if((long)(assets*0.9f) < 10000000)
							{
								fundAmtStr[1] = ((long)(assets*0.9f)).ToString();
							}
							else
							{
								fundAmtStr[1] = "10000000";
							}
						}
						else
						{
							fundAmtStr[1] = "10000000";
						}
						if(fundAmtStr[1].Length >= 10)
						{
							fundAmtStr[1] = fundAmtStr[1].Insert(fundAmtStr[1].Length - 9, ",");
							fundAmtStr[1] = fundAmtStr[1].Insert(fundAmtStr[1].Length - 6, ",");
							fundAmtStr[1] = fundAmtStr[1].Insert(fundAmtStr[1].Length - 3, ",");
						}
						else if(fundAmtStr[1].Length >= 7)
						{
							fundAmtStr[1] = fundAmtStr[1].Insert(fundAmtStr[1].Length - 6, ",");
							fundAmtStr[1] = fundAmtStr[1].Insert(fundAmtStr[1].Length - 3, ",");
						}
						else if(fundAmtStr[1].Length >= 4)
						{
							fundAmtStr[1] = fundAmtStr[1].Insert(fundAmtStr[1].Length - 3, ",");
						}
						fundAmtStr[1] += gmstr[8];

						// The amounts actually lent, capped in the same way as the captions. The
						// selection grid index picks from this array.
						fundAmtInt = new long[2];
						if(assets > 0)
						{
							fundAmtInt[0] = assets/2;
							if(fundAmtInt[0] > 10000000)
							{
								fundAmtInt[0] = 10000000;
							}
							fundAmtInt[1] = (long)(assets*0.9f);
							if(fundAmtInt[1] > 10000000)
							{
								fundAmtInt[1] = 10000000;
							}
						}
						else
						{
							fundAmtInt[0] = 10000000;
							fundAmtInt[1] = 10000000;
						}
						// The amounts above are in won; English shows them converted to dollars.
						if (GameManager.Instance().lang == Language.English)
							fundAmtStr = System.Array.ConvertAll(fundAmtInt, GameManager.Instance().ReturnSimpleStr);

						fundAmt = GUI.SelectionGrid(new Rect(popWinRect2.width*0.2f, popWinRect2.height*0.2f, popWinRect2.width*0.6f, popWinRect2.height*0.5f), fundAmt, fundAmtStr, 1);
						break;
					// Type 2 offers half of the assets, all of them and about 1.5 times them, each
					// capped at 20,000,000. When the assets are not positive, all three show the
					// cap.
					case 2:
						fundAmtStr = new string[3];
						if(assets > 0)
						{
							if(assets/2 < 20000000)
							{
								fundAmtStr[0] = (assets/2).ToString();
							}
							else
							{
								fundAmtStr[0] = "20000000";
							}
						}
						else
						{
							fundAmtStr[0] = "20000000";
						}
						if(fundAmtStr[0].Length >= 10)
						{
							fundAmtStr[0] = fundAmtStr[0].Insert(fundAmtStr[0].Length - 9, ",");
							fundAmtStr[0] = fundAmtStr[0].Insert(fundAmtStr[0].Length - 6, ",");
							fundAmtStr[0] = fundAmtStr[0].Insert(fundAmtStr[0].Length - 3, ",");
						}
						else if(fundAmtStr[0].Length >= 7)
						{
							fundAmtStr[0] = fundAmtStr[0].Insert(fundAmtStr[0].Length - 6, ",");
							fundAmtStr[0] = fundAmtStr[0].Insert(fundAmtStr[0].Length - 3, ",");
						}
						else if(fundAmtStr[0].Length >= 4)
						{
							fundAmtStr[0] = fundAmtStr[0].Insert(fundAmtStr[0].Length - 3, ",");
						}
						fundAmtStr[0] += gmstr[8];
						if(assets > 0)
						{
							if(assets < 20000000)
							{
								fundAmtStr[1] = assets.ToString();
							}
							else
							{
								fundAmtStr[1] = "20000000";
							}
						}
						else
						{
							fundAmtStr[1] = "20000000";
						}
						if(fundAmtStr[1].Length >= 10)
						{
							fundAmtStr[1] = fundAmtStr[1].Insert(fundAmtStr[1].Length - 9, ",");
							fundAmtStr[1] = fundAmtStr[1].Insert(fundAmtStr[1].Length - 6, ",");
							fundAmtStr[1] = fundAmtStr[1].Insert(fundAmtStr[1].Length - 3, ",");
						}
						else if(fundAmtStr[1].Length >= 7)
						{
							fundAmtStr[1] = fundAmtStr[1].Insert(fundAmtStr[1].Length - 6, ",");
							fundAmtStr[1] = fundAmtStr[1].Insert(fundAmtStr[1].Length - 3, ",");
						}
						else if(fundAmtStr[1].Length >= 4)
						{
							fundAmtStr[1] = fundAmtStr[1].Insert(fundAmtStr[1].Length - 3, ",");
						}
						fundAmtStr[1] += gmstr[8];
						if(assets > 0)
						{
							if((long)(assets*1.5f) < 20000000)
							{
								fundAmtStr[2] = ((long)(assets*1.5f)).ToString();
							}
							else
							{
								fundAmtStr[2] = "20000000";
							}
						}
						else
						{
							fundAmtStr[2] = "20000000";
						}
						if(fundAmtStr[2].Length >= 10)
						{
							fundAmtStr[2] = fundAmtStr[2].Insert(fundAmtStr[2].Length - 9, ",");
							fundAmtStr[2] = fundAmtStr[2].Insert(fundAmtStr[2].Length - 6, ",");
							fundAmtStr[2] = fundAmtStr[2].Insert(fundAmtStr[2].Length - 3, ",");
						}
						else if(fundAmtStr[2].Length >= 7)
						{
							fundAmtStr[2] = fundAmtStr[2].Insert(fundAmtStr[2].Length - 6, ",");
							fundAmtStr[2] = fundAmtStr[2].Insert(fundAmtStr[2].Length - 3, ",");
						}
						else if(fundAmtStr[2].Length >= 4)
						{
							fundAmtStr[2] = fundAmtStr[2].Insert(fundAmtStr[2].Length - 3, ",");
						}
						fundAmtStr[2] += gmstr[8];

						fundAmtInt = new long[3];
						if(assets > 0)
						{
							fundAmtInt[0] = assets/2;
							if(fundAmtInt[0] > 20000000)
							{
								fundAmtInt[0] = 20000000;
							}
							fundAmtInt[1] = assets;
							if(fundAmtInt[1] > 20000000)
							{
								fundAmtInt[1] = 20000000;
							}
							fundAmtInt[2] = (long)(assets*1.5f);
							if(fundAmtInt[2] > 20000000)
							{
								fundAmtInt[2] = 20000000;
							}
						}
						else
						{
							fundAmtInt[0] = 20000000;
							fundAmtInt[1] = 20000000;
							fundAmtInt[2] = 20000000;
						}
						if (GameManager.Instance().lang == Language.English)
							fundAmtStr = System.Array.ConvertAll(fundAmtInt, GameManager.Instance().ReturnSimpleStr);
						fundAmt = GUI.SelectionGrid(new Rect(popWinRect2.width*0.2f, popWinRect2.height*0.2f, popWinRect2.width*0.6f, popWinRect2.height*0.5f), fundAmt, fundAmtStr, 1);
						break;
					// Types 3 and 4 offer fixed amounts whatever the assets; fundAmtStrEng holds
					// their English captions.
					case 3:
						fundAmtStr = new string[5]{"500만원", "1000만원", "1500만원", "2000만원", "2500만원"};
						fundAmtStrEng = new string[5]{"$5,000", "$10,000", "$15,000", "$20,000", "$25,000"};
						fundAmtInt = new long[5]{5000000, 10000000, 15000000, 20000000, 25000000};
						if (GameManager.Instance().lang == Language.Korean) {
							fundAmt = GUI.SelectionGrid (new Rect (popWinRect2.width * 0.2f, popWinRect2.height * 0.2f, popWinRect2.width * 0.6f, popWinRect2.height * 0.5f), fundAmt, fundAmtStr, 1);
						} 
						else if (GameManager.Instance().lang == Language.English) {
							fundAmt = GUI.SelectionGrid (new Rect (popWinRect2.width * 0.2f, popWinRect2.height * 0.2f, popWinRect2.width * 0.6f, popWinRect2.height * 0.5f), fundAmt, fundAmtStrEng, 1);
						}
						break;
					case 4:
						fundAmtStr = new string[5]{"2천만원", "4천만원", "6천만원", "8천만원", "1억원"};
						fundAmtStrEng = new string[5]{"$20,000", "$40,000", "$60,000", "$80,000", "$100,000"};
						fundAmtInt = new long[5]{20000000, 40000000, 60000000, 80000000, 100000000};
						if (GameManager.Instance().lang == Language.Korean) {
							fundAmt = GUI.SelectionGrid (new Rect (popWinRect2.width * 0.2f, popWinRect2.height * 0.2f, popWinRect2.width * 0.6f, popWinRect2.height * 0.5f), fundAmt, fundAmtStr, 1);
						} 
						else if (GameManager.Instance().lang == Language.English) {
							fundAmt = GUI.SelectionGrid (new Rect (popWinRect2.width * 0.2f, popWinRect2.height * 0.2f, popWinRect2.width * 0.6f, popWinRect2.height * 0.5f), fundAmt, fundAmtStrEng, 1);
						}
						break;
					// Repayment: pick a loan type. If its fundBool is set, every Loan in
					// pub.loanList whose number - 1 equals refundType is shown.
					case 5:
						GUI.Label(new Rect(popWinRect2.width*0.35f, popWinRect2.height*0.15f, popWinRect2.width*0.9f, 100), gmstr[58]);
						if (GameManager.Instance().lang == Language.Korean) {
							refundType = GUI.SelectionGrid (new Rect (popWinRect2.width * 0.2f, popWinRect2.height * 0.2f, popWinRect2.width * 0.6f, popWinRect2.height * 0.4f), refundType, refundStr, 1);
							GUI.Label (new Rect (popWinRect2.width * 0.3f, popWinRect2.height * 0.65f, popWinRect2.width * 0.6f, 50), "대출여부 : " + (fundBool [refundType] == true ? "대출중" : "미사용"));

							if (fundBool [refundType] == true) {
								foreach(Loan l in pub.loanList)
								{
									if(refundType == l.number - 1)	
									{
										if (l.refunded == false) {
											GUI.Label (new Rect (popWinRect2.width * 0.3f, popWinRect2.height * 0.7f, popWinRect2.width * 0.6f, 50), "월 상환액 : " + l.monthPay + "원");
											GUI.Label (new Rect (popWinRect2.width * 0.3f, popWinRect2.height * 0.74f, popWinRect2.width * 0.6f, 50), "남은 기간 : " + l.remainingMonth + "개월");

											// Early payoff is the unpaid share of the principal
											// plus a fee on the whole original amount: (lentAmount
											// / totalMonth) * remainingMonth + lentAmount *
											// refInterest / 100. For 10,000,000 over 4 months with
											// 2 months left and a 3% fee, that is 5,000,000 +
											// 300,000 = 5,300,000.
											refundDuringAmt = (((l.lentAmount / l.totalMonth) * l.remainingMonth) + (long)(l.lentAmount * l.refInterest / 100f));
											GUI.Label (new Rect (popWinRect2.width * 0.2f, popWinRect2.height * 0.78f, popWinRect2.width * 0.6f, 50), "지금 상환시 상환금액 : " + GameManager.Instance().ReturnSimpleStr (refundDuringAmt) + "원");
											if (GUI.Button (new Rect (popWinRect2.width * 0.6f, popWinRect2.height * 0.85f, Screen.width * 0.15f, Screen.height * 0.1f), "상환")) {
												SoundManager.Instance().Play( SoundManager.Instance().simpleBtnEffect, false );
												// Repaying needs at least that much cash; it then
												// deducts the amount and marks the loan refunded.
												// fundBool stays set, so the same loan type cannot
												// be borrowed again straight away.
												if (pub.cash >= refundDuringAmt) {
													SubWindow.Instance ().PopupMsgFunc (refundStr [refundType] + "의 남은 대출원금 및 중도상환 수수료 " + l.refInterest + "%를 합한 " + GameManager.Instance ().ReturnSimpleStr (refundDuringAmt) + "원을 상환했습니다.");
													pub.cash -= refundDuringAmt;
													l.refunded = true;
												} else {
													SubWindow.Instance ().PopupMsgFunc ("자금이 부족하여 상환할 수 없습니다.");
												}
												fundStep = 1;
											}
										} else {
											GUI.Label (new Rect (popWinRect2.width * 0.1f, popWinRect2.height * 0.7f, popWinRect2.width * 0.8f, 70), "대출상환후에도 해당 대출기간과 동일한 기간이 지나야 다시 대출할 수 있습니다.");
											// The wait is fundPeriod for the type plus
											// remainingMonth, added as numbers before the text is
											// joined, so 4 + 1 shows as 5.
											GUI.Label (new Rect (popWinRect2.width * 0.3f, popWinRect2.height * 0.76f, popWinRect2.width * 0.6f, 50), fundPeriod [refundType] + l.remainingMonth + "개월후 대출가능");
										}
									}
								}
							}
						} 
						else if (GameManager.Instance().lang == Language.English) {
							refundType = GUI.SelectionGrid (new Rect (popWinRect2.width * 0.2f, popWinRect2.height * 0.2f, popWinRect2.width * 0.6f, popWinRect2.height * 0.4f), refundType, refundStrEng, 1);
							GUI.Label (new Rect (popWinRect2.width * 0.3f, popWinRect2.height * 0.65f, popWinRect2.width * 0.6f, 50), "Loan : " + (fundBool [refundType] == true ? "In use" : "Available"));

							if (fundBool [refundType] == true) {
								foreach(Loan l in pub.loanList)
								{
									if(refundType == l.number - 1)	
									{
										if (l.refunded == false) {
											GUI.Label (new Rect (popWinRect2.width * 0.3f, popWinRect2.height * 0.7f, popWinRect2.width * 0.6f, 50), "Monthly repayment : $" + l.monthPay / gm.dollarRate);
											GUI.Label (new Rect (popWinRect2.width * 0.3f, popWinRect2.height * 0.74f, popWinRect2.width * 0.6f, 50), "Remaining period : " + l.remainingMonth + " month");

											// Same payoff formula as the Korean branch; the fee is
											// charged on the whole original amount.
											refundDuringAmt = (((l.lentAmount / l.totalMonth) * l.remainingMonth) + (long)(l.lentAmount * l.refInterest / 100f));
											GUI.Label (new Rect (popWinRect2.width * 0.2f, popWinRect2.height * 0.78f, popWinRect2.width * 0.6f, 50), "Amount due if repaid in full now  : " + GameManager.Instance().ReturnSimpleStr (refundDuringAmt));
											if (GUI.Button (new Rect (popWinRect2.width * 0.6f, popWinRect2.height * 0.85f, Screen.width * 0.15f, Screen.height * 0.1f), "Repay")) {
												SoundManager.Instance().Play( SoundManager.Instance().simpleBtnEffect, false );
												if (pub.cash >= refundDuringAmt) {
													SubWindow.Instance ().PopupMsgFunc (GameManager.Instance ().ReturnSimpleStr (refundDuringAmt) + " was repaid on " + refundStrEng [refundType] + "'s remaining principal " + l.refInterest + "% early repay fee.");
													pub.cash -= refundDuringAmt;
													l.refunded = true;
												} else {
													SubWindow.Instance ().PopupMsgFunc ("You cannot repay because of a shortage of funds.");
												}
												fundStep = 1;
											}
										} else {
											GUI.Label (new Rect (popWinRect2.width * 0.1f, popWinRect2.height * 0.7f, popWinRect2.width * 0.8f, 70), "You can borrow again after waiting the same period as that of the loan type.");
											GUI.Label (new Rect (popWinRect2.width * 0.3f, popWinRect2.height * 0.76f, popWinRect2.width * 0.6f, 70), fundPeriod [refundType] + l.remainingMonth + " month(s) until loan is available again.");
										}
									}
								}
							}
						}
						if(GUI.Button(new Rect (popWinRect2.width*0.2f, popWinRect2.height*0.85f, popWinRect3.width*0.15f, popWinRect3.height*0.1f),gmstr[11]))
						{
							SoundManager.Instance().Play( SoundManager.Instance().simpleBtnEffect, false );
							fundStep--;
						}
						break;
					}

					// Monthly payment of the previewed loan: principal / period plus principal *
					// rate / 100 / period, so the listed rate is charged once over the whole term.
					// 10,000,000 as type 1 (7.5%, 2 months) gives 5,000,000 + 375,000 = 5,375,000.
					if(fundType != 0 && fundType != 5)
					{
						refundMonth = (int)(fundAmtInt[fundAmt] / fundPeriod[fundType-1] + fundAmtInt[fundAmt] * interestFloat[fundType-1] / 100f / fundPeriod[fundType-1]);
						if (GameManager.Instance().lang == Language.Korean) {
							GUI.Label (new Rect (popWinRect2.width * 0.25f, popWinRect2.height * 0.73f, popWinRect2.width * 0.6f, popWinRect2.height * 0.1f), "이자율 : " + interestFloat [fundType - 1] + "%\n월 상환금액(원금/" + fundPeriod [fundType - 1] + "+월 이자) : " + GameManager.Instance ().ReturnSimpleStr (refundMonth) + "원");
							GUI.Label (new Rect (popWinRect2.width * 0.25f, popWinRect2.height * 0.8f, popWinRect2.width * 0.6f, popWinRect2.height * 0.1f), "중도상환수수료 : " + interestFloatRefund [fundType - 1] + "%");
						} 
						else if (GameManager.Instance().lang == Language.English) {
							GUI.Label (new Rect (popWinRect2.width * 0.25f, popWinRect2.height * 0.73f, popWinRect2.width * 0.6f, popWinRect2.height * 0.1f), "Interest rate : " + interestFloat [fundType - 1] + "%\nMonthly repayment (Principal/" + fundPeriod [fundType - 1] + "+monthly interest) : " + GameManager.Instance ().ReturnSimpleStr (refundMonth) + " won");
							GUI.Label (new Rect (popWinRect2.width * 0.25f, popWinRect2.height * 0.8f, popWinRect2.width * 0.6f, popWinRect2.height * 0.1f), "Average repayment fee : " + interestFloatRefund [fundType - 1] + "%");
						}
					}
				}

				// Back leaves funding when at step 1 and otherwise goes back one step. Either way
				// fundAmt returns to 0.
				if(GUI.Button(new Rect (popWinRect2.width*0.2f, popWinRect2.height*0.85f, popWinRect2.width*0.15f, popWinRect2.height*0.1f),gmstr[11]))
				{
					SoundManager.Instance().Play( SoundManager.Instance().simpleBtnEffect, false );
					if(fundStep == 1)
					{
						adminStep = 1;
					}
					else
					{
						fundStep--;
					}
					fundAmt = 0;
				}
				if(fundStep == 1)
				{
					if(GUI.Button(new Rect (popWinRect2.width*0.6f, popWinRect2.height*0.85f, popWinRect2.width*0.15f, popWinRect2.height*0.1f),gmstr[12]))
					{
						SoundManager.Instance().Play( SoundManager.Instance().simpleBtnEffect, false );
						fundStep++;
					}
				}
				else if (fundStep == 2)
				{
					// Borrow is offered only for the loan types. The free version blocks types 2
					// to 4, and a type already borrowed is refused. Otherwise a Loan is filled
					// from the per-type arrays and the chosen amount and added to pub.loanList.
					if(fundType != 5 && fundType != 0)
					{
						if(GUI.Button(new Rect (popWinRect2.width*0.6f, popWinRect2.height*0.85f, Screen.width*0.15f, Screen.height*0.1f),gmstr[59]))
						{
							SoundManager.Instance().Play( SoundManager.Instance().simpleBtnEffect, false );

							if (GameManager.Instance().freeVersion && (fundType == 2 || fundType == 3 || fundType == 4)) {
								SubWindow.Instance ().PopupMsgFunc (gmstr[60]);
							}
							else if(fundBool[fundType-1] == false)
							{
								Loan loan = new Loan();

								fundBool[fundType-1] = true;

								// Type 4 credits 95% of the amount and keeps back the 5% advance
								// interest, while lentAmount still records the full sum;
								// 20,000,000 credits roughly 19,000,000.
								if(fundType == 4)
								{
									pub.cash += (long)(fundAmtInt[fundAmt]*0.95f);
									SubWindow.Instance().PopupMsgFunc(gmstr[61]);
									loan.remainingMonth = 12;
									loan.totalMonth = 12;
									loan.recoveryMonth = 12;
								}
								else
								{
									// The other types credit the full amount. The default 2-month
									// term becomes 4 months with fame -30 for type 2, and 6 months
									// with fame -100 for type 3.
									SubWindow.Instance().PopupMsgFunc(gmstr[62]);
									pub.cash += fundAmtInt[fundAmt];
									loan.remainingMonth = 2;
									loan.totalMonth = 2;
									loan.recoveryMonth = 2;
									if(fundType == 2)
									{
										pub.Fame -= 30;
										loan.remainingMonth = 4;
										loan.totalMonth = 4;
										loan.recoveryMonth = 4;
									}
									else if(fundType == 3)
									{
										pub.Fame -= 100;
										loan.remainingMonth = 6;
										loan.totalMonth = 6;
										loan.recoveryMonth = 6;
									}
								}
								loan.interest = interestFloat[fundType-1];
								loan.refInterest = interestFloatRefund[fundType-1];
								loan.lentAmount = fundAmtInt[fundAmt];
								loan.remainingMoney = loan.lentAmount;
								// refundMonth was computed earlier in this same call from the same
								// fundAmt.
								loan.monthPay = refundMonth;
								loan.number = fundType;
								loan.Name = fundName[fundType-1];
								loan.KorName = fundNameKor[fundType-1];

								pub.loanList.Add(loan);
								Debug.Log("pub.cash is " + pub.cash);
							}
							else
							{
								SubWindow.Instance().PopupMsgFunc(gmstr[63]);
							}
							fundAmt = 0;
							fundStep = 1;
						}
					}
				}
				break;
			// Out of print: marking a book uses up one right from GameManager.opRights. Books
			// already suspended and blank cells do nothing, and with no rights left a translated
			// message is shown.
			case 5:
				if (GameManager.Instance ().turnOnStore) {
					GUI.Label (new Rect (popWinRect2.width * 0.45f, 50.0f, 300, 50), GameManager.Instance().lang == Language.Korean ? "[절판 관리]" : "[Out of print]");
				
					GUI.Label (new Rect (popWinRect2.width * 0.1f, popWinRect2.height * 0.1f, popWinRect2.width * 0.8f, popWinRect2.height * 0.1f), GameManager.Instance().lang == Language.Korean ? "도서를 절판하면 더이상 주문이 들어오지 않습니다. 1종의 도서 절판에 절판권 1개가 소모됩니다." : "If you discontinue the book production, no more orders will come in for this book. You need 1 suspension right to discontinue 1 book.");
					GUI.Label (new Rect (popWinRect2.width * 0.1f, popWinRect2.height * 0.17f, popWinRect2.width * 0.8f, popWinRect2.height * 0.05f), GameManager.Instance ().lang == Language.Korean ? "현재 보유 절판권 수 : " + GameManager.Instance ().opRights : "Suspension right : " + GameManager.Instance ().opRights);

					// Same grid filling as the sales screen, with suspended books tagged in their
					// cells.
					if (pub.bookList.Count < 8 + (pageNum2 - 1) * 8) {
						for (int i = (pageNum2 - 1) * 8; i < pub.bookList.Count; i++) {
							if (pub.bookList [i].outofPrint) {
								selOwnStr [i - ((pageNum2 - 1) * 8)] = GameManager.Instance ().lang == Language.Korean ? pub.bookList [i].Name + "\n<color=#14A1FF>절판됨</color>" : pub.bookList [i].Name + "\n<color=#14A1FF>Suspended</color>";
							} else
								selOwnStr [i - ((pageNum2 - 1) * 8)] = pub.bookList [i].Name;
							if (i == pub.bookList.Count - 1) {
								lastBookCell = i - ((pageNum2 - 1) * 8);
							}
						}
						for (int i = (lastBookCell + 1); i < selOwnStr.Length; i++) {
							selOwnStr [i] = "";
						}
					} else {
						for (int i = (pageNum2 - 1) * 8; i < 8 + (pageNum2 - 1) * 8; i++) {
							if (pub.bookList [i].outofPrint) {
								selOwnStr [i - ((pageNum2 - 1) * 8)] = GameManager.Instance ().lang == Language.Korean ? pub.bookList [i].Name + "\n<color=#14A1FF>절판됨</color>" : pub.bookList [i].Name + "\n<color=#14A1FF>Suspended</color>";
							} 
							else
								selOwnStr [i - ((pageNum2 - 1) * 8)] = pub.bookList [i].Name;
						}
					}
					selOwnBook = GUI.SelectionGrid (new Rect (popWinRect2.width * 0.05f, popWinRect2.height * 0.22f, popWinRect2.width * 0.9f, popWinRect2.height * 0.5f), selOwnBook, selOwnStr, 2);

					if (GUI.Button (new Rect (popWinRect2.width * 0.2f, popWinRect2.height * 0.75f, popWinRect2.width * 0.15f, popWinRect2.height * 0.1f), gmstr[21])) {
						SoundManager.Instance().Play( SoundManager.Instance().simpleBtnEffect, false );
						if (pageNum2 > 1)
							pageNum2--;
					}
					if (GUI.Button (new Rect (popWinRect2.width * 0.6f, popWinRect2.height * 0.75f, popWinRect2.width * 0.15f, popWinRect2.height * 0.1f), gmstr[22])) {
						SoundManager.Instance().Play( SoundManager.Instance().simpleBtnEffect, false );
						if (pageNum2 <= (pub.bookList.Count / 8))
							pageNum2++;
					}
					// This index is checked against bookList.Count before the Suspend action uses
					// it.
					chosenOwnBook = pageNum2 * 8 - 8 + selOwnBook;

					if (GUI.Button (new Rect (popWinRect2.width * 0.2f, popWinRect2.height * 0.87f, popWinRect2.width * 0.15f, popWinRect2.height * 0.1f), Singleton<Localizatron>.Instance.Translate("Back"))) {
						SoundManager.Instance().Play( SoundManager.Instance().simpleBtnEffect, false );
						adminStep = 1;
					}

					if (GUI.Button (new Rect (popWinRect2.width * 0.6f, popWinRect2.height * 0.87f, popWinRect2.width * 0.15f, popWinRect2.height * 0.1f), Singleton<Localizatron>.Instance.Translate("Suspend"))) {
						SoundManager.Instance().Play( SoundManager.Instance().simpleBtnEffect, false );
						if (pub.bookList.Count > 0 && chosenOwnBook < pub.bookList.Count) {
							if (pub.bookList [chosenOwnBook].outofPrint == false) {
								if (GameManager.Instance ().opRights > 0) {
									pub.bookList [chosenOwnBook].outofPrint = true;
									GameManager.Instance ().Consume1opr ();
								} else {
									SubWindow.Instance ().PopupMsgFunc (Singleton<Localizatron>.Instance.Translate("Need Suspend"));
								}
							}
						}
					}
				}
				break;
			}
		}
				
		// Menu buttons. They are drawn after the switch, so an action that returns to step 1 shows
		// them in the same call. Next moves to step 2 with the current adminType.
		if(adminStep == 1)
		{
			if(GUI.Button(new Rect (popWinRect2.width*0.2f, popWinRect2.height*0.85f, popWinRect2.width*0.15f, popWinRect2.height*0.1f),gmstr[0]))
			{
				SoundManager.Instance().Play( SoundManager.Instance().simpleBtnEffect, false );
				openAdminWin = false;
			}
			if(GUI.Button(new Rect (popWinRect2.width*0.6f, popWinRect2.height*0.85f, popWinRect2.width*0.15f, popWinRect2.height*0.1f),gmstr[12]))
			{
				SoundManager.Instance().Play( SoundManager.Instance().simpleBtnEffect, false );
				adminStep++;
			}
		}
	}

	/// <summary>
	/// Applies a card's immediate effect and marks the card used. Effect amounts come from
	/// pub.strCard, and only books already in bookList are affected.
	/// </summary>
	void RunStratCard(int type)
	{
		pub.strCard [type].used = true;
		switch (type) {
		// Raises each book's totalIndex by effectAmount percent, truncated, and records the
		// increase on the book in totIndexIncByCard.
		case 0:
			foreach (Book b in pub.bookList) {
				b.totIndexIncByCard = (int)(b.totalIndex * pub.strCard [0].effectAmount * 0.01f);
				b.totalIndex += b.totIndexIncByCard;
			}
			break;
		// Multiplies the current staff capacity counters by effectAmount truncated to an int, so
		// an amount of 2 doubles them.
		case 1:
			float incVal = pub.strCard [1].effectAmount;
			pub.totalEditorCur *= (int)incVal;
			pub.totalDesignCur *= (int)incVal;
			pub.totalAdminCur *= (int)incVal;
			pub.totalSalesCur *= (int)incVal;
			break;
		// No change is made here; the card is only marked used.
		case 2:
			break;
		case 3:
			pub.mania += (int)pub.strCard [3].effectAmount;
			break;
		case 4:
			pub.Fame += (int)pub.strCard [4].effectAmount;
			break;
		// incomeMultiply and costReduction are accumulated. The office upgrade reads costReduction
		// when it charges.
		case 5:
			pub.incomeMultiply += (int)pub.strCard [5].effectAmount;
			break;
		// Raises each book's adsIndex by effectAmount percent, with the amount truncated to an int
		// first and the result truncated again. The increase is recorded in adsIndexIncByCard.
		case 6:
			foreach (Book b in pub.bookList) {
				b.adsIndexIncByCard = (int)(b.adsIndex * (int)(pub.strCard [6].effectAmount) * 0.01f);
				b.adsIndex += b.adsIndexIncByCard;
			}
			break;
		case 7:
			pub.costReduction += (int)pub.strCard [7].effectAmount;
			break;
		}
	}

	/// <summary>
	/// Applies one hire of the given role. It posts a system message, raises that role's count and
	/// its capacity counter, then the total staff count, and finally recalculates the monthly
	/// costs, so payroll follows the new headcount.
	/// </summary>
	void Hiring(int type)
	{
		if (GameManager.Instance().lang == Language.Korean) {
			MsgWindow.SystemMsg (typeStr [type] + " 스태프를 고용했습니다.", msgType.staff);
		} 
		else if (GameManager.Instance().lang == Language.English) {
			MsgWindow.SystemMsg (typeStrEng [type] + " staff was hired.", msgType.staff);
		}

		switch (type) {
		case 0:
			pub.editStaffNum++;
			pub.totalEditorCur++;
			pub.hasEditorStaff = true;
			// An editing hire also adds a book production line and posts the line message.
			BookMakeLine.Instance ().IncreaseLine ();
			MsgWindow.SystemMsg (gmstr[64], msgType.staff);
			break;
		case 1:
			pub.designStaffNum++;
			pub.totalDesignCur++;
			// Reduces getFamePoint by designStaffFameBonus * totalDesignCur percent of itself,
			// truncated, using the design count after this hire.
			GameManager.Instance ().getFamePoint -= (int)(GameManager.Instance ().getFamePoint * GameManager.Instance ().designStaffFameBonus * pub.totalDesignCur * 0.01f);
			break;
		case 2:
			pub.adminStaffNum++;
			// Each management hire adds 5 to totalAdminCur, matching the five books per person in
			// the role text.
			pub.totalAdminCur += 5;
			break;
		case 3:
			pub.salesStaffNum++;
			pub.totalSalesCur++;
			break;
		case 4:
			// Planning staff raise only the count, which controls how many strategy cards can be
			// used.
			pub.planStaffNum++;
			break;
		}

		pub.totalStaffNum++;
		PublisherManager.Instance ().CalculMonthlyCost ();
	}

	#endregion
}
