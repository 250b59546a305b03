/*
 * Drives business planning, loans, the goal, achievements and the month end through the host's
 * commands, as a player would, and checks cash, fame, staff, cards, loans and screen text against
 * worked figures. Admin closes a planning window left open and then reopens it at a category.
 * Because of that, Hire, Card, Borrow, RepayEarly and ChangePrice can follow one another, once any
 * result popup is closed with "click 확인". EndMonth and NextLoanMonth set the clock or a loan's day
 * counter so that a single day pass reaches the month end or the loan's due day. Tests of the paid
 * edition call Paid() before Play().
 */
using System.Linq;
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;

/// <summary>
/// Business planning (staff, cards, prices, office, funds, out of
/// print), the information window, help, the goal, achievements, negative cash and the monthly ad,
/// with the month-end rules of TimeManager and the goal rules of GameManager behind them.
/// </summary>
public class PlanningTests : GameTest
{
	static SubWindow2 Plan { get { return SubWindow2.Instance(); } }

	static GameManager Game { get { return GameManager.Instance(); } }

	/// <summary>Opens business planning at its menu and goes into the category whose cell holds category.</summary>
	void Admin(string category)
	{
		// Shuts a window left open from an earlier step, so that the tap on AdminBtn starts from
		// the category menu.
		if(Plan.openAdminWin)
		{
			Do("click 창닫기");
		}
		Do("tap AdminBtn", "select " + category, "click 다음단계");
	}

	void Hire(string type)
	{
		Admin("직원 고용");
		Do("select " + type, "click 고용");
	}

	void Card(string card)
	{
		Admin("경영 전략카드");
		Do("select " + card, "click 실행");
	}

	void Borrow(string lender, string amount)
	{
		Admin("자금 관리");
		Do("select " + lender, "click 다음단계", "select " + amount, "click 대출");
	}

	void RepayEarly()
	{
		Admin("자금 관리");
		Do("select 대출액 상환", "click 다음단계", "click 상환");
	}

	void ChangePrice(string book, string change)
	{
		Admin("가격설정");
		Do("select " + book, "click 가격 변경", "select " + change, "click 변경");
	}

	/// <summary>Lets the current month end: the day after day 30 of the month.</summary>
	void EndMonth()
	{
		// Day 30 is the month's last day, so the next day pass runs the month end and starts day 1
		// of the next month.
		Clock.gameDay = 30;
		Do("days 1");
	}

	/// <summary>Lets the loan's next monthly due day come with the next day.</summary>
	void NextLoanMonth(Loan loan)
	{
		loan.dayCheck = 1;
		Do("days 1");
	}

	// ---- Hire staff ----

	[Fact]
	public void HiringAnEditorAddsALineAndIsPaidAtTheMonthEnd()
	{
		Play();
		// One editor adds a production line and 3,000,000 a month on top of the 300,000 office
		// cost.
		Hire("편집 업무");
		Assert.Equal(1, Pub.editStaffNum);
		Assert.Equal(1, Pub.totalStaffNum);
		Assert.Equal(2, Pub.maxMakeNum);
		Assert.Equal(300000 + 3000000, Pub.monthlyCost);
		string screen = Screen();
		Assert.Contains("편집 스태프를 고용했습니다.", screen);
		Assert.Contains("Line2Name: 터치하여 책 만들기", screen);

		// From day 29, two day passes reach the month end. Cash falls by one day's wage, 3,000,000
		// / 30 = 100,000, plus the 300,000 office upkeep.
		Clock.gameDay = 29;
		long cash = Pub.cash;
		Do("days 2");
		Assert.Equal(cash - 3000000 / 30 - 300000, Pub.cash);
		Assert.Empty(Engine.Errors);
	}

	[Theory]
	[InlineData("편집 업무", 0)]
	[InlineData("디자인 업무", 1)]
	[InlineData("관리 업무", 2)]
	[InlineData("마케팅 업무", 3)]
	[InlineData("경영기획 업무", 4)]
	public void NoFifthStaffOfOneType(string cell, int type)
	{
		Play();
		// A staff limit of 15 rules out the office limit, so only the cap of 4 per type can refuse
		// the hire.
		Pub.staffLimit = 15;
		Pub.totalStaffNum = 4;
		switch(type)
		{
		case 0: Pub.editStaffNum = 4; break;
		case 1: Pub.designStaffNum = 4; break;
		case 2: Pub.adminStaffNum = 4; break;
		case 3: Pub.salesStaffNum = 4; break;
		case 4: Pub.planStaffNum = 4; break;
		}
		Hire(cell);
		Assert.Contains("각 업무별 직원은 최대 4명까지만 고용할 수 있습니다.", Screen());
		Assert.Equal(4, Pub.totalStaffNum);
	}

	[Fact]
	public void NoHiringPastTheOfficeLimit()
	{
		Play();
		// The first office takes two staff, so the third hire is refused. The admin hire gives 5
		// admin points and the marketing hire 1 sales point.
		Hire("관리 업무");
		Do("click 확인");
		Hire("마케팅 업무");
		Do("click 확인");
		Hire("디자인 업무");
		Assert.Contains("현재 직원의 수가 사무실의 수용한계치에 도달했습니다.", Screen());
		Assert.Equal(2, Pub.totalStaffNum);
		Assert.Equal(0, Pub.designStaffNum);
		Assert.Equal(5, Pub.totalAdminCur);
		Assert.Equal(1, Pub.totalSalesCur);
	}

	// ---- Strategy cards ----

	[Fact]
	public void StrategyCardsArePaidOnlyInTheFreeEdition()
	{
		Play();
		// Four planners unlock every card, so the refusal can only come from the free edition.
		Pub.planStaffNum = 4;
		Card("명성 보너스");
		Assert.Contains("이 기능은 유료버전에서만 사용할 수 있습니다.", Screen());
		Assert.False(Pub.strCard[4].used);
		Assert.Equal(0, Pub.Fame);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void PaidCardRunsItsEffectEndsItAndComesBackAfterTheCoolDown()
	{
		Paid();
		Play();
		Book book = Publish(0, 100);
		int index = book.totalIndex;
		Hire("경영기획 업무");
		Do("click 확인");
		Card("책 퀄리티 향상");
		StratCard card = Pub.strCard[0];
		Assert.True(card.used);
		Assert.Contains("책 퀄리티 향상 전략카드를 실행합니다.", Screen());
		// Quality rises by 10% of the total index, truncated to an int, and returns exactly to the
		// old value when the effect ends.
		Assert.Equal(index + (int)(index * 0.1f), book.totalIndex);

		Do("click 확인");
		// The effect lasts 30 days and the cool-down 60. Setting either to 1 lets a single day
		// pass finish it.
		Assert.Equal(60, card.curCoolTime);
		Assert.Equal(30, card.curEffectTime);
		card.curEffectTime = 1;
		Do("days 1");
		Assert.True(card.effectEnd);
		Assert.Equal(index, book.totalIndex);
		Assert.Contains(MsgWindow.Instance().messages, m => m.text.Contains("의 효과가 끝났습니다."));

		card.curCoolTime = 1;
		Do("days 1");
		// When the cool-down ends, the card can be used again and its cool-down is reset to 60 for
		// the next use.
		Assert.False(card.used);
		Assert.Equal(60, card.curCoolTime);
		Assert.Contains(MsgWindow.Instance().messages, m => m.text.Contains("를 다시 사용할 수 있습니다."));
		Assert.Empty(Engine.Errors);
	}

	/// <summary>
	/// With n planning staff, cards 0 to 2n − 1 can run. One planner runs card 1 but not card 2,
	/// and three planners are needed for the fame bonus, card 4.
	/// </summary>
	[Theory]
	[InlineData(0, "책 퀄리티 향상", false)]
	[InlineData(1, "직원 능력치 증가", true)]
	[InlineData(1, "제작기간 단축", false)]
	[InlineData(2, "매니아 보너스", true)]
	[InlineData(2, "명성 보너스", false)]
	[InlineData(3, "명성 보너스", true)]
	public void EachPlanningStaffUnlocksTwoCards(int planners, string cell, bool runs)
	{
		Paid();
		Play();
		Pub.planStaffNum = planners;
		Card(cell);
		Assert.Equal(runs, Pub.strCard.Any(c => c.used));
		Assert.Equal(!runs, Screen().Contains("경영기획 직원의 수가 모자라 이 카드를 실행할 수 없습니다."));
	}

	[Fact]
	public void CardInItsCoolDownIsRefused()
	{
		Paid();
		Play();
		Pub.planStaffNum = 3;
		// The fame bonus gives 20 fame at once. A second run during its cool-down is refused and
		// adds nothing.
		Card("명성 보너스");
		Assert.Equal(20, Pub.Fame);
		Do("click 확인");
		Card("명성 보너스");
		Assert.Contains("이 전략카드는 이미 실행중입니다.", Screen());
		Assert.Equal(20, Pub.Fame);
	}

	[Fact]
	public void ItemCardNeedsItsPurchase()
	{
		Paid();
		Play();
		Pub.planStaffNum = 4;
		// Card 5 is an item card: even with four planners it stays locked until strCard[5] is
		// paid, and then it sets incomeMultiply to 10.
		Card("매출액 증가");
		Assert.Contains("아이템 상점에서 구매를 해야 활성화 됩니다.", Screen());
		Assert.Equal(0, Pub.incomeMultiply);
		Do("click 확인", "click 취소");
		Pub.strCard[5].paid = true;
		Card("매출액 증가");
		Assert.Equal(10, Pub.incomeMultiply);
	}

	/// <summary>The value that each card raises while its effect lasts.</summary>
	static int CardValue(int card, Book book)
	{
		// Card 7 falls to the default and reads costReduction.
		switch(card)
		{
		case 0: return book.totalIndex;
		case 1: return Pub.totalEditorCur;
		case 5: return Pub.incomeMultiply;
		default: return Pub.costReduction;
		}
	}

	[Theory]
	[InlineData(0, "책 퀄리티 향상")]
	[InlineData(1, "직원 능력치 증가")]
	[InlineData(5, "매출액 증가")]
	[InlineData(7, "비용감소")]
	public void CardEffectIsTakenBackWhenItEnds(int number, string cell)
	{
		Paid();
		Play();
		Book book = Publish(0, 100);
		Pub.planStaffNum = 4;
		Pub.editStaffNum = Pub.totalEditorCur = 1;
		Pub.strCard[number].paid = true;
		int before = CardValue(number, book);
		Card(cell);
		// The expected value for each card index: card 0 adds 10% truncated, card 1 doubles the
		// editor points from 1 to 2, card 5 sets 10 and card 7 sets 15. The zero entries belong to
		// cards that no row uses.
		int raised = new[] { before + (int)(before * 0.1f), before * 2, 0, 0, 0, 10, 0, 15 }[number];
		Assert.Equal(raised, CardValue(number, book));
		Pub.strCard[number].curEffectTime = 1;
		Do("days 1");
		Assert.Equal(before, CardValue(number, book));
		// With the effect over, the month end refills the staff even while the card cools down.
		Pub.totalEditorCur = 0;
		EndMonth();
		Assert.Equal(1, Pub.totalEditorCur);
	}

	[Fact]
	public void InstantCardsRaiseManiaAndFameAtOnce()
	{
		Paid();
		Play();
		Pub.planStaffNum = 3;
		Card("매니아 보너스");
		Do("click 확인");
		Card("명성 보너스");
		// The mania bonus adds 10 fans and the fame bonus 20 fame on the day each card runs.
		Assert.Equal(10, Pub.mania);
		Assert.Equal(20, Pub.Fame);
	}

	// ---- Price and supply ratio ----

	[Fact]
	public void PriceOfOneBookAndRatioOfAllBooksChange()
	{
		Play();
		Book moon = Publish(0, 100), garden = Publish(2, 100);
		// +20% on 13,000 gives 15,600 and changes only the chosen book. The ratio change that
		// follows goes to every book and to shareRatio.
		ChangePrice("달빛", "+20%");
		Assert.Equal(15600, moon.price);
		Assert.Equal(15000, garden.price);
		Assert.Contains("달빛 서점 의 소비자 가격이 15600원으로 변경되었습니다.", Screen());
		Do("click 확인", "click 일괄변경 :", "select 50%", "click 변경");
		Assert.Equal(50, moon.supplyRatio);
		Assert.Equal(50, garden.supplyRatio);
		Assert.Equal(50, Pub.shareRatio);
		Assert.Contains("공급율(서점에 주는 가격의 정가대비율) 일괄변경 : 50%", Screen());
		Assert.Empty(Engine.Errors);
	}

	/// <summary>
	/// The price is capped at ten times the genre average, 13,000 here. 100,000 + 50% would be
	/// 150,000 and is held at 130,000, while −100% brings the price to 0.
	/// </summary>
	[Theory]
	[InlineData(13000, "+10%", 14300)]
	[InlineData(13000, "-100%", 0)]
	[InlineData(100000, "+50%", 130000)]
	public void PriceChangeIsCappedAtTenTimesTheGenreAverage(int price, string change, int expected)
	{
		Play();
		Book book = Publish(0, 100);
		book.price = price;
		ChangePrice("달빛", change);
		Assert.Equal(expected, book.price);
	}

	[Fact]
	public void AllBooksPriceChangeCapsEachBookByItsOwnAverage()
	{
		Play();
		Book moon = Publish(0, 100), garden = Publish(2, 100);
		// Each book is capped by its own average. 80,000 doubled would be 160,000 and stops at
		// 130,000, while 15,000 doubles to 30,000.
		moon.price = 80000;
		Admin("가격설정");
		Do("click 가격(정가) 일괄변경", "select +100%", "click 변경");
		Assert.Equal(130000, moon.price);
		Assert.Equal(30000, garden.price);
	}

	[Fact]
	public void RatioOfOneBookLeavesTheOthersAndTheDefault()
	{
		Play();
		Book moon = Publish(0, 100), garden = Publish(2, 100);
		Admin("가격설정");
		// Changing one book's ratio leaves the other book and shareRatio at the default of 70.
		Do("select 작은 정원", "click 공급율 변경", "select 80%", "click 변경");
		Assert.Equal(80, garden.supplyRatio);
		Assert.Equal(70, moon.supplyRatio);
		Assert.Equal(70, Pub.shareRatio);
	}

	// ---- Office upgrade ----

	[Fact]
	public void OfficeUpgradePaysAndRaisesFameLimitUpkeepAndArt()
	{
		Play();
		Admin("사무실 관리");
		// The first upgrade costs 5,000,000, the whole starting cash. It adds 20 fame, raises the
		// staff limit to 5 and raises the monthly office cost to 1,500,000.
		Assert.Contains("업그레이드 비용 : 500만원", Screen());
		Do("click 확인");
		Assert.Equal(0, Pub.cash);
		Assert.Equal(2, Pub.officeLevel);
		Assert.Equal(20, Pub.Fame);
		Assert.Equal(5, Pub.staffLimit);
		Assert.Equal(1500000, Pub.officeCostMonthly);
		Assert.Contains(Plan.mainoffImg.sprite, PublisherManager.Instance().office2lvImg);
		Assert.Contains("사무실을 업그레이드 하였습니다! 출판사의 명성이 20상승했습니다.", Screen());
		Assert.Empty(Engine.Errors);
	}

	[Theory]
	[InlineData(3, 10000000, 60, 9, 3000000)]
	[InlineData(4, 20000000, 120, 12, 6000000)]
	[InlineData(5, 50000000, 200, 15, 12000000)]
	public void EachOfficeLevelHasItsCostFameLimitAndUpkeep(int level, int cost, int fame, int limit, int upkeep)
	{
		Play();
		// Each row starts one level below its target with exactly the cost in cash, so every
		// upgrade should leave cash at 0. Fame starts at 0, so the asserted fame is the gain.
		Pub.officeLevel = level - 1;
		Pub.cash = cost;
		Admin("사무실 관리");
		Do("click 확인");
		Assert.Equal(level, Pub.officeLevel);
		Assert.Equal(0, Pub.cash);
		Assert.Equal(fame, Pub.Fame);
		Assert.Equal(limit, Pub.staffLimit);
		Assert.Equal(upkeep, Pub.officeCostMonthly);
	}

	[Fact]
	public void OfficeUpgradeNeedsTheCash()
	{
		Play();
		// One won short of 5,000,000 is enough to refuse the upgrade.
		Pub.cash = 4999999;
		Admin("사무실 관리");
		Do("click 확인");
		Assert.Contains("자금이 부족하여 업그레이드를 할 수 없습니다.", Screen());
		Assert.Equal(1, Pub.officeLevel);
		Assert.Equal(4999999, Pub.cash);
	}

	[Fact]
	public void OfficeAtTheTopLevelStaysAndCostsNothing()
	{
		Play();
		Pub.officeLevel = 5;
		Admin("사무실 관리");
		Assert.Contains("사무실이 최대 레벨에 도달했습니다.", Screen());
		Do("click 확인");
		Assert.Equal(5, Pub.officeLevel);
		Assert.Equal(5000000, Pub.cash);
	}

	[Fact]
	public void CostReductionCardLowersTheUpgradeCost()
	{
		Play();
		// A 15% reduction gives 5,000,000 × 0.85 = 4,250,000.
		Pub.costReduction = 15;
		Admin("사무실 관리");
		Do("click 확인");
		Assert.Equal(5000000 - 4250000, Pub.cash);
		Assert.Equal(2, Pub.officeLevel);
	}

	// ---- Funds ----

	[Fact]
	public void BankLoanIsRepaidMonthlyOrEarly()
	{
		Play();
		// The bank lends 4,500,000 over 2 months at 2,418,750 a month, which is 168,750 above half
		// the principal. It also marks the lender's slot in fundBool as taken.
		Borrow("14차원 은행", "4,500,000원");
		Assert.Equal(9500000, Pub.cash);
		Assert.Contains("해당 대출이 승인되었고 대출금이 입금되었습니다.", Screen());
		Loan loan = Pub.loanList.Single();
		Assert.Equal(2418750, loan.monthPay);
		Assert.True(Plan.fundBool[0]);

		// One due day later a payment is taken and one month remains.
		NextLoanMonth(loan);
		Assert.Equal(9500000 - 2418750, Pub.cash);
		Assert.Equal(1, loan.remainingMonth);

		Do("click 확인");
		// Early repayment pays the remaining 2,250,000 plus 1.5% of the 4,500,000 borrowed, which
		// is 67,500. The popup shows the 2,317,500 total cut down to 231만.
		RepayEarly();
		Assert.True(loan.refunded);
		Assert.Equal(9500000 - 2418750 - 2250000 - 67500, Pub.cash);
		Assert.Contains("중도상환 수수료 1.5%를 합한 231만원을 상환했습니다.", Screen());
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void StockDisposalSellsAllStockOnceAMonth()
	{
		Play();
		Book moon = Publish(0, 1000), garden = Publish(2, 200);
		Do("days 1");
		Admin("자금 관리");
		Do("select 책 재고 긴급처분", "click 다음단계");
		// Disposal pays 30% of 14,000 a copy for all 1,200 copies, 5,040,000 in all, and leaves no
		// stock anywhere.
		Assert.Contains("현재 보유하고 있는 모든 책의 재고량 합계 : 1200권", Screen());
		Do("click 확인");
		Assert.Equal(5000000 + (long)(1200 * 14000 * 0.3f), Pub.cash);
		Assert.Equal(0, moon.publisherStock + garden.publisherStock + Pub.bookStock);

		// A second disposal in the same month is refused, and the month end clears
		// usedBookDisposal.
		Do("click 확인", "click 다음단계", "click 확인");
		Assert.Contains("책 재고 긴급처분은 한달에 한번만 사용할 수 있습니다.", Screen());
		EndMonth();
		Assert.False(Pub.usedBookDisposal);
		// A stock worth more than the int range is paid in full.
		moon.publisherStock = 200000;
		Do("click 확인", "days 1");
		Admin("자금 관리");
		Do("select 책 재고 긴급처분", "click 다음단계");
		long cash = Pub.cash;
		Do("click 확인");
		// 200,000 × 14,000 = 2,800,000,000 is larger than int's 2,147,483,647, so the expected sum
		// is worked in long and comes to 840,000,000.
		Assert.Equal(cash + (long)(200000L * 14000 * 0.3f), Pub.cash);
		Assert.Empty(Engine.Errors);
	}

	[Theory]
	[InlineData("14차원 저축은행")]
	[InlineData("14 and Cash")]
	[InlineData("뒷세계 사채")]
	public void FreeEditionLendsOnlyFromTheBank(string lender)
	{
		Play();
		// Selecting "원" picks an amount cell whatever its value. The refusal leaves cash and the
		// loan list as they were.
		Borrow(lender, "원");
		Assert.Contains("무료버전에서는 사용할 수 없는 대출입니다.", Screen());
		Assert.Empty(Pub.loanList);
		Assert.Equal(5000000, Pub.cash);
	}

	/// <summary>
	/// Each row gives the lender, the amount, the cash paid out, the months, the fame after
	/// borrowing from 0 and the monthly payment. The private lender pays out 95,000,000 of the 1억
	/// borrowed. The savings bank costs 30 fame and 14 and Cash costs 100.
	/// </summary>
	[Theory]
	[InlineData("14차원 은행", "4,500,000원", 4500000, 2, 0, 2418750)]
	[InlineData("14차원 저축은행", "7,500,000원", 7500000, 4, -30, 2156250)]
	[InlineData("14 and Cash", "1500만원", 15000000, 6, -100, 3475000)]
	[InlineData("뒷세계 사채", "1억원", 95000000, 12, 0, 37500000)]
	public void EachLenderHasItsAmountTermInterestAndFameCost(string lender, string amount, long paidOut, int months, int fame, int monthPay)
	{
		Paid();
		Play();
		Borrow(lender, amount);
		Loan loan = Pub.loanList.Single();
		Assert.Equal(5000000 + paidOut, Pub.cash);
		Assert.Equal(months, loan.totalMonth);
		Assert.Equal(fame, Pub.Fame);
		Assert.Equal(monthPay, loan.monthPay);
	}

	[Fact]
	public void BankLendsAtMostTenMillion()
	{
		Play();
		Pub.cash = 50000000;
		Admin("자금 관리");
		Do("select 14차원 은행", "click 다음단계");
		// The bank's amount list tops out at 10,000,000. After the language switch, the same cell
		// shows $10,000.
		Assert.Contains("[Grid] >10,000,000원< | 10,000,000원", Screen());
		Do("press ChangeLang English", "frames 1");
		Assert.Contains("[Grid] >$10,000< | $10,000", Screen());
	}

	[Fact]
	public void SameLenderTwiceIsRefused()
	{
		Play();
		// The second loan is refused, so only the first 2,500,000 is added to the 5,000,000.
		Borrow("14차원 은행", "2,500,000원");
		Do("click 확인");
		Borrow("14차원 은행", "2,500,000원");
		Assert.Contains("이미 해당 대출이 실행중입니다.", Screen());
		Assert.Single(Pub.loanList);
		Assert.Equal(7500000, Pub.cash);
	}

	[Fact]
	public void EarlyRepaymentNeedsTheCash()
	{
		Play();
		Borrow("14차원 은행", "2,500,000원");
		Do("click 확인");
		// 100 in cash cannot cover early repayment, so the loan stays open and no money is taken.
		Pub.cash = 100;
		RepayEarly();
		Assert.Contains("자금이 부족하여 상환할 수 없습니다.", Screen());
		Assert.False(Pub.loanList[0].refunded);
		Assert.Equal(100, Pub.cash);
	}

	[Fact]
	public void LoanRepaidInFullReopensAfterItsRecoveryMonths()
	{
		Play();
		Borrow("14차원 은행", "4,500,000원");
		Loan loan = Pub.loanList.Single();
		// Two due days pay the loan off. Two more are recovery months with no charge, and the day
		// after it becomes reusable it leaves the list and the bank can be used again.
		NextLoanMonth(loan);
		NextLoanMonth(loan);
		Assert.True(loan.refunded);
		Assert.Equal(0, loan.remainingMoney);
		Assert.Equal(9500000 - 2 * 2418750, Pub.cash);
		NextLoanMonth(loan);
		NextLoanMonth(loan);
		Assert.True(loan.reusable);
		Assert.Equal(9500000 - 2 * 2418750, Pub.cash);
		Do("days 1");
		Assert.Empty(Pub.loanList);
		Assert.False(Plan.fundBool[0]);
	}

	[Fact]
	public void EarlyRepaidLoanIsChargedNoMore()
	{
		Play();
		Borrow("14차원 은행", "4,500,000원");
		Do("click 확인");
		// After early repayment the due days charge nothing, yet the loan still goes through its
		// recovery months before it becomes reusable.
		RepayEarly();
		long cash = Pub.cash;
		Loan loan = Pub.loanList.Single();
		NextLoanMonth(loan);
		NextLoanMonth(loan);
		Assert.Equal(cash, Pub.cash);
		NextLoanMonth(loan);
		NextLoanMonth(loan);
		Assert.True(loan.reusable);
	}

	// ---- Out of print ----

	[Fact]
	public void OutOfPrintSpendsOneRightAndNeedsOne()
	{
		Play();
		Book moon = Publish(0, 10), garden = Publish(2, 10);
		// The single right is spent on book 0, and its saved PlayerPrefs copy drops to 0 with it,
		// so book 2 then finds no right left.
		Game.opRights = 1;
		Admin("절판 관리");
		Do("select 달빛", "click 절판하기");
		Assert.True(moon.outofPrint);
		Assert.Equal(0, Game.opRights);
		Assert.Equal(0, PlayerPrefs.GetInt("outofprint"));
		Assert.Contains("달빛 서점\n절판됨", Screen());

		Do("select 작은 정원", "click 절판하기");
		Assert.Contains("절판권이 없습니다. 절판권이 있어야 도서를 절판할 수 있습니다.", Screen());
		Assert.False(garden.outofPrint);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void SuspendedBookSpendsNoSecondRight()
	{
		Play();
		Publish(0, 10);
		Game.opRights = 2;
		Admin("절판 관리");
		// A second click on a book that is already out of print spends no second right.
		Do("select 달빛", "click 절판하기", "click 절판하기");
		Assert.Equal(1, Game.opRights);
	}

	// ---- Information window ----

	[Fact]
	public void InformationWindowShowsRecordsBooksFiguresAndGoals()
	{
		Play();
		Publish(0, 10);
		Publish(2, 20);
		Do("tap InfoBtn");
		Assert.Contains("[게임기록]", Screen());
		Do("click 도서 정보");
		string books = Screen();
		Assert.Contains("[Label] 달빛 서점", books);
		Assert.Contains("[Label] 작은 정원 가꾸기", books);
		Assert.Contains("재고수 : 20", books);
		Do("click 상세정보");
		Assert.Contains("[Label] 13000원", Screen());
		// The back button goes up one level each press, so two presses lead from the book details
		// to the menu.
		Do("click 이전단계", "click 이전단계", "click 출판사 정보");
		Assert.Contains("[Label] 500만", Screen());
		Do("click 이전단계", "click 목표 및 실적");
		Assert.Contains("[Label] 300일 내에 자산 100억원 달성", Screen());
		Do("click 이전단계", "click 창닫기");
		Assert.False(Plan.openInfoWin);
		Assert.Empty(Engine.Errors);
	}

	// ---- Help ----

	[Fact]
	public void HelpShowsAndHides()
	{
		Play();
		Do("tap HelpBtn");
		Assert.Contains("HelpText:", Screen());
		Do("tap HelpBtn");
		Assert.DoesNotContain("HelpText:", Screen());
		Do("tap AdminBtn", "tap HelpBtn");
		Assert.False(HelpScript.Instance().nowHelp);
		Assert.Empty(Engine.Errors);
	}

	// ---- Goal reached or missed ----

	[Fact]
	public void GoalReachedInTheFreeEditionShowsTheEndingPopupAndKeepsTheRecord()
	{
		Play();
		// The goal cash at the day's end clears the game. The free edition's popup offers to keep
		// playing, and 2 is saved as the fastest day.
		Pub.cash = Game.clearCash;
		Do("days 1");
		Assert.True(Game.gameCleared);
		Assert.Contains("게임 목표를 달성했습니다! 계속 플레이 하시겠습니까?", Screen());
		Assert.Equal(2, PlayerPrefs.GetInt("Fastest Day"));
		Assert.True(Game.GotoMainBtn.activeSelf);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void GoalReachedInThePaidEditionShowsTheEndingStoryThenThePopup()
	{
		Paid();
		Play();
		// With every achievement marked, the paid edition's clear pauses time for the ending
		// story. Pressing its button resumes time and shows the congratulations popup.
		Game.achieveBool = Enumerable.Repeat(true, 15).ToArray();
		Pub.cash = Game.clearCash;
		Do("days 1");
		Assert.True(Sub.pauseTime);
		Assert.Contains("EndStoryText: 드디어 소녀는 목표를 달성했다.", Screen());
		Do("press ezEndYesNoBtn");
		Assert.False(Sub.pauseTime);
		Assert.Contains("게임 목표를 달성했습니다! 축하합니다!", Screen());
		// Playing on after the clear, the goal day passes without a failure.
		Do("click 계속 플레이");
		// After a clear, reaching the goal day with no cash raises no failure.
		Clock.gameDayRecord = Game.clearReqDay;
		Pub.cash = 0;
		Do("days 1");
		Assert.DoesNotContain("게임 목표를 달성하지 못하였습니다.", Screen());
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void GoalMissedShowsThePopupAndGoesBackToTheTitle()
	{
		Paid();
		Play();
		// Setting gameDayRecord to clearReqDay makes the next day pass the deadline, with the
		// starting cash below the goal.
		Clock.gameDayRecord = Game.clearReqDay;
		Do("days 1");
		Assert.Contains("게임 목표를 달성하지 못하였습니다.", Screen());
		Do("click 확인");
		Assert.Contains("StartButtonLabel", Screen());
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void FreeEditionEndsAtItsMonthLimit()
	{
		Play();
		// The free edition ends only at the month end of month freeVerGameMonth, and the month
		// before plays on.
		Clock.gameMonth = Game.freeVerGameMonth - 1;
		EndMonth();
		Assert.Equal(GameState.Playing, Game.State);
		Clock.gameMonth = Game.freeVerGameMonth;
		EndMonth();
		Assert.Equal(GameState.GameOver, Game.State);
		Assert.Contains("무료버전은 여기까지입니다.", Screen());
		Do("click 확인");
		Assert.Contains("StartButtonLabel", Screen());
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void PaidEditionPlaysPastTheFreeMonthLimit()
	{
		Paid();
		Play();
		Clock.gameMonth = Game.freeVerGameMonth;
		EndMonth();
		Assert.Equal(GameState.Playing, Game.State);
	}

	/// <summary>
	/// Each row gives the day offset from clearReqDay, the cash minus 1 and whether the goal is
	/// missed. A day before the deadline nothing fails, and on it 1 won fails. 20,000,000,001
	/// avoids the failure, yet no row records a clear.
	/// </summary>
	[Theory]
	[InlineData(-1, 0L, false)]
	[InlineData(0, 0L, true)]
	[InlineData(0, 20000000000L, false)]
	public void GoalIsMissedOnlyPastItsDayWithTooLittleCash(int dayOffset, long cash, bool missed)
	{
		Play();
		Clock.gameDayRecord = Game.clearReqDay + dayOffset;
		Pub.cash = cash + 1;
		Do("days 1");
		Assert.Equal(missed, Screen().Contains("게임 목표를 달성하지 못하였습니다."));
		Assert.False(Game.gameCleared);
	}

	[Fact]
	public void UnpaidLoanBlocksTheClearAndARepaidOneDoesNot()
	{
		Play();
		// An open loan blocks the clear even with the goal cash. Once it is marked refunded, the
		// next day pass clears the game.
		Pub.loanList.Add(new Loan { number = 1 });
		Pub.cash = Game.clearCash;
		Do("days 1");
		Assert.False(Game.gameCleared);
		Assert.Contains("대출 상환을 해야 게임 클리어로 인정됩니다.", Screen());
		Pub.loanList[0].refunded = true;
		Do("click 확인", "days 1");
		Assert.True(Game.gameCleared);
	}

	[Fact]
	public void GoalIsClearedOnce()
	{
		Play();
		Pub.cash = Game.clearCash;
		// A second day after the clear neither moves fastestDayToEnd from 2 nor shows the continue
		// popup again.
		Do("days 1", "click 계속", "days 1");
		Assert.Equal(2, Game.fastestDayToEnd);
		Assert.DoesNotContain("계속 플레이 하시겠습니까?", Screen());
	}

	// ---- Achievements ----

	[Fact]
	public void AchievementIsRewardedOnceAndShownAsABadge()
	{
		Paid();
		Play();
		// In the paid edition, 200 fans earn achievement 4 and 50 fame only once, and the next day
		// adds nothing.
		Pub.mania = 200;
		Do("days 1");
		Assert.True(Game.achieveBool[4]);
		Assert.Equal(50, Pub.Fame);
		Assert.Contains("매니아수 200명을 달성했습니다! 보상으로 출판사 명성치가 50 증가했습니다.", Screen());
		Do("click 확인", "days 1");
		Assert.Equal(50, Pub.Fame);
		Do("click 확인", "tap InfoBtn", "click 목표 및 실적");
		string goals = Screen();
		int row = goals.IndexOf("매니아수 200명 달성");
		// The badge is looked for in the 80 characters that follow the achievement's row text.
		Assert.Contains("[Label] 예", goals.Substring(row, 80));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void FreeEditionGrantsNoAchievements()
	{
		Play();
		// In the free edition even 5,000 fans grant nothing.
		Pub.mania = 5000;
		Do("days 1");
		Assert.DoesNotContain(true, Game.achieveBool);
		Assert.Equal(0, Pub.Fame);
	}

	[Fact]
	public void CashAchievementsGoByTheCashReached()
	{
		Paid();
		Play();
		// Reaching 100,000,000 earns achievement 12 and its 10,000,000 reward, but not achievement
		// 13.
		Pub.cash = 100000000;
		Do("days 1");
		Assert.True(Game.achieveBool[12]);
		Assert.Equal(110000000, Pub.cash);
		Assert.False(Game.achieveBool[13]);
	}

	[Theory]
	[InlineData(0, "fame", 50)]
	[InlineData(1, "staff", 1)]
	[InlineData(2, "cash", 30000000)]
	[InlineData(5, "cash", 20000000)]
	[InlineData(6, "ads", 30)]
	[InlineData(9, "mania", 30)]
	[InlineData(10, "fame", 200)]
	[InlineData(13, "ads", 50)]
	[InlineData(14, "fame", 0)]
	public void EachAchievementGivesItsReward(int number, string kind, int amount)
	{
		Play();
		Book book = Publish(0, 10);
		// Fame, staff limit, cash and mania are summed so that one difference catches whichever
		// one the reward raises, while ad rewards are read from the book's ad index. Achievement
		// 14 raises none of these.
		long before = Pub.Fame + Pub.staffLimit + Pub.cash + Pub.mania;
		float ads = book.adsIndex;
		Game.RewardAchieve(number);
		long after = Pub.Fame + Pub.staffLimit + Pub.cash + Pub.mania;
		Assert.Equal(kind == "ads" ? 0 : amount, after - before);
		Assert.Equal(kind == "ads" ? amount : 0, book.adsIndex - ads);
		// One frame lets the reward popup appear.
		Assert.Contains("달성", Do("frames 1", "screen"));
	}

	// ---- Negative cash ----

	[Fact]
	public void NegativeCashStopsTheClockUntilALoanMakesItPositive()
	{
		Play();
		// Cash of −1 stops the clock at the next frame. Day commands are then answered with the
		// stopped-clock reply until a loan makes cash positive again.
		Pub.cash = -1;
		Do("frames 1");
		Assert.True(Clock.stopGame);
		Assert.Contains("보유 현금자산이 마이너스가 됐습니다.", Screen());
		Assert.StartsWith("the clock stands", Do("days 1"));
		Do("click 확인");
		Borrow("14차원 은행", "원");
		Assert.True(Pub.cash > 0);
		Assert.False(Clock.stopGame);
		Assert.Equal("", Do("days 1"));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void NegativeCashWithEveryLoanTakenEndsTheGame()
	{
		Play();
		// With all four lenders marked as taken, no loan can restore the cash. Negative cash then
		// ends the game, and after 150 frames the title screen returns.
		for(int i = 0; i < 4; i++)
		{
			Plan.fundBool[i] = true;
		}
		Pub.cash = -1;
		Do("frames 1");
		Assert.Equal(GameState.GameOver, Game.State);
		Assert.Contains("보유 현금자산이 마이너스가 됐습니다.", Screen());
		Do("frames 150");
		Assert.Contains("StartButtonLabel", Screen());
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void CashOfZeroDoesNotStopTheClock()
	{
		Play();
		// Zero is not negative, so the clock keeps running.
		Pub.cash = 0;
		Assert.Equal("", Do("days 1"));
		Assert.False(PublisherManager.Instance().minusCash);
	}

	// ---- Monthly interstitial ad ----

	[Fact]
	public void FreeEditionShowsAnInterstitialAtEachMonthEnd()
	{
		Play();
		// Two month ends in the free edition show two interstitials from the test ad unit.
		int shown = InterstitialAd.shownCount;
		EndMonth();
		EndMonth();
		Assert.Equal(shown + 2, InterstitialAd.shownCount);
		Assert.Equal("interstitial-test-unit", InterstitialAd.lastShownAdUnitId);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void PaidEditionShowsNoInterstitial()
	{
		Paid();
		Play();
		int shown = InterstitialAd.shownCount;
		EndMonth();
		Assert.Equal(shown, InterstitialAd.shownCount);
	}

	// ---- Month end (TimeManager.CheckMonthly) and royalties ----

	[Theory]
	[InlineData(0)]
	[InlineData(15)]
	public void MonthEndPaysStorageStaffAndOfficeLessTheCardReduction(int reduction)
	{
		// Worked for a 15% reduction: storage 30 × 1,000 = 30,000 less 4,500, staff 10 unpaid days
		// × 100,000 = 1,000,000 less 150,000, and office 300,000 less 45,000. Each part is cut in
		// integer percent, and the month then rolls to month 2, day 1.
		Play();
		Publish(0, 1000);
		Pub.totalStaffNum = 1;
		Pub.totalStaffWorkDayUnpaid = 10;
		Pub.costReduction = reduction;
		long cash = Pub.cash;
		EndMonth();
		int storage = 30 * 1000, staff = 10 * (3000000 / 30), office = 300000;
		long paid = storage - storage * reduction / 100 + staff - staff * reduction / 100 + office - office * reduction / 100;
		Assert.Equal(cash - paid, Pub.cash);
		Assert.Equal(storage - storage * reduction / 100, Pub.storageCostTotal);
		Assert.Equal(2, Clock.gameMonth);
		Assert.Equal(1, Clock.gameDay);
	}

	/// <summary>
	/// At a price of 15,000 the rows fit 6% up to 5,000 copies, 7% up to 10,000 and 8% beyond, each
	/// rate applied to its share of the copies since the last payment. For example, 4,000 to 12,000
	/// gives 1,000 × 900 + 5,000 × 1,050 + 2,000 × 1,200 = 8,550,000.
	/// </summary>
	[Theory]
	[InlineData(0, 0, 0, 0)]
	[InlineData(3000, 0, 3000, 2700000)]
	[InlineData(6000, 4000, 2000, 1950000)]
	[InlineData(8000, 6000, 2000, 2100000)]
	[InlineData(12000, 4000, 8000, 8550000)]
	[InlineData(12000, 9000, 3000, 3450000)]
	[InlineData(15000, 11000, 4000, 4800000)]
	public void RoyaltyRisesFromSixToEightPercentBySales(int sales, int recorded, int sinceLast, int royalty)
	{
		Play();
		// Day 90 is a payment day, as the notice test below shows.
		Clock.gameDayRecord = 90;
		long cash = Pub.cash;
		Clock.royaltyTest(sales, recorded, sinceLast);
		Assert.Equal(cash - royalty, Pub.cash);
		Assert.Equal(royalty, Pub.royaltyTotal);
	}

	[Fact]
	public void RoyaltyIsOnlyNoticedAMonthBeforeItsPayment()
	{
		Play();
		Book book = Publish(0, 10);
		book.salesVol = book.salesVolForRoyalty = 3000;
		book.contractFeeRemaining = 0;
		book.price = 15000;
		// On day 60 the royalty of 3,000 × 900 = 2,700,000, 6% of 15,000 a copy, is only noticed,
		// and cash is untouched.
		Clock.gameDayRecord = 60;
		Clock.CheckRoyalty(book);
		Assert.Equal(5000000, Pub.cash);
		Assert.Equal(2700000, Pub.royaltyNotice);
		// The payment covers the noticed months with the last one.
		book.salesVol += 1000;
		book.salesVolForRoyalty += 1000;
		Clock.gameDayRecord = 90;
		// On day 90 all 4,000 copies are paid in one sum, 4,000 × 900 = 3,600,000. The notice is
		// cleared and 4,000 copies are recorded as paid.
		Clock.CheckRoyalty(book);
		Assert.Equal(5000000 - 3600000, Pub.cash);
		Assert.Equal((4000, 0, 3600000L), (book.salesVolRoyRec, Pub.royaltyNotice, Pub.royaltyTotal));
	}

	[Theory]
	[InlineData(1000000, 0, 1000000 - 900000)]
	[InlineData(500000, 400000, 0)]
	public void RoyaltyIsTakenFromTheAdvanceFirst(int advance, long charged, int advanceLeft)
	{
		Play();
		Book book = Publish(0, 10);
		// 1,000 copies owe 900,000. An advance of 1,000,000 covers all of it and keeps 100,000,
		// while 500,000 covers part and cash pays the other 400,000. Either way the copies count
		// as paid.
		book.contractFeeRemaining = advance;
		book.salesVol = book.salesVolForRoyalty = 1000;
		book.price = 15000;
		Clock.gameDayRecord = 90;
		Clock.CheckRoyalty(book);
		Assert.Equal(5000000 - charged, Pub.cash);
		Assert.Equal(advanceLeft, book.contractFeeRemaining);
		Assert.Equal(1000, book.salesVolRoyRec);
	}
}
