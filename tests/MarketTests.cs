/*
 * Drives making, reprinting, selling, delivering and advertising books and the item store, partly
 * through the host's commands and partly through direct calls on BookMarket, PublisherManager,
 * SubWindow and BookMakeLine, then checks cash, stock, fame and screen text against worked
 * figures. Every test starts with Play(), past the title, story and tutorial, with 5,000,000 in
 * cash, which most expected sums start from. Publish drops books straight into the list, bypassing
 * the production lines. Time moves by "days" commands, or by ToHour, which runs single frames
 * until the clock shows an hour. Book 0 sells at 13,000 and book 2 at 15,000, and the stores pay
 * 70% of the price.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>
/// Making and reprinting books, the bookstore market, deliveries, ads and the item
/// store; then the rules of BookMarket, PublisherManager, SubWindow and BookMakeLine beneath them.
/// </summary>
public class MarketTests : GameTest
{
	static BookMarket Market { get { return BookMarket.Instance(); } }

	static PublisherManager Manager { get { return PublisherManager.Instance(); } }

	static BookMakeLine Lines { get { return BookMakeLine.Instance(); } }

	/// <summary>Runs frames until the game clock reaches the hour (0-23).</summary>
	static void ToHour(int hour)
	{
		// The 5,000-frame cap ends the loop if the hour never comes, so a stuck clock shows up as
		// failed asserts after it instead of a hung run. If the clock already shows the hour, no
		// frame runs.
		for (int i = 0; i < 5000 && Clock.gameHourForCalc != hour; i++)
		{
			Engine.Frame();
		}
	}

	/// <summary>The market book as it leaves the scene, set up for a direct call.</summary>
	static Book Fresh(int index)
	{
		Book book = Market.books[index];
		// BookSetting fills in the fields derived from the book's stage and level, which the
		// direct calls to MarketOrders, StoreSales, CheckStock and AddFame read.
		Market.BookSetting(book);
		return book;
	}

	// Make a new book
	[Fact]
	public void MakeNewBookPaysThenJoinsTheListWithItsStockWhenTheLineCountsDown()
	{
		Play();
		Do("tap MakeBook1", "select 달빛", "click 제작");
		Assert.Equal(5000000 - 4020000, Pub.cash);
		Assert.Contains("Line1Day: 9 일 남음", Screen());
		// Eight days leave 1 day on the line and the book not yet in the list. The ninth day
		// brings it in with 1,000 copies and clears its printing flag.
		Do("days 8");
		Assert.Empty(Pub.bookList);
		Assert.Contains("Line1Day: 1 일 남음", Screen());
		Do("days 1");
		Book book = Assert.Single(Pub.bookList);
		Assert.Equal(("달빛 서점", 1000, 13000, false), (book.Name, book.publisherStock, book.price, book.printing));
		Assert.Contains("달빛 서점, 1000부가 제작 완료되어 입고되었습니다.", Screen());
		// The line shows its free label only one day after the book comes in.
		Do("days 1");
		Assert.Contains("Line1Name: 터치하여 책 만들기", Screen());
		Assert.Empty(Engine.Errors);
	}

	// Reprint an owned book
	[Fact]
	public void ReprintPaysAndAddsTheCopiesToTheOwnedBooksStock()
	{
		Play();
		Book book = Publish(0, 200);
		// A reprint of an owned book costs 3,000 × 1,020 = 3,060,000, with no design fee. The book
		// stays flagged as printing until its 2 days pass, and then the copies join the 200
		// already in stock.
		Do("tap MakeBook1", "select 달빛 서점 (재판)", "select 3000부", "click 제작");
		Assert.Equal(5000000 - 3000 * 1020, Pub.cash);
		Assert.True(book.printing);
		Do("days 2");
		Assert.Equal((3200, false), (book.publisherStock, book.printing));
		Assert.Single(Pub.bookList);
		Assert.Empty(Engine.Errors);
	}

	// Bookstore market
	[Fact]
	public void AtNineStoresOrderSellReorderAndFameAndFansGrow()
	{
		Play();
		Book book = Publish(0, 1000);
		// A startOrder of 2,500 against 3,000 copies on the shelf puts the first 9 o'clock order
		// between 2,500 and 3,000, all of which the shelf can cover. So the copies sold equal the
		// order, and the shelf keeps the rest.
		book.startOrder = 2500;
		book.storeStock = 3000;
		Pub.averageBookIndex = 3000;
		ToHour(10);
		Assert.True(book.firstOrder);
		Assert.InRange(book.orderDaily, 2500, 3000);
		Assert.Equal((book.orderDaily, 3000 - book.orderDaily, 3), (book.salesVolDaily, book.storeStock, book.orderStage));
		// The publisher receives ten times the stores' daily order. The first day's sales lift the
		// publisher's fame from 0 to 2 and the author's to 8.
		Assert.Equal(book.orderDaily * 10, book.pubRecOrder);
		Assert.Equal(2, Pub.Fame);
		Assert.Equal(8, Market.authors[0].Fame);
		Assert.True(Pub.mania > 0);
		Assert.Contains("달빛 서점, " + book.pubRecOrder + "권 포함 총 1종", Screen());
		// The day's sales record holds the copies sold, not the orders; an out-of-print book gets none.
		book.storeStock = 0;
		Do("days 1");
		// The raised ad index makes the stores order again, though the shelf is empty, so the
		// order is above 0 while the sales record holds 0.
		book.adsIndex = 200;
		ToHour(10);
		Assert.True(book.orderDaily > 0);
		Assert.Equal(0, book.DailySalesBS[Clock.gameDayRecord]);
		// Once the book is out of print, the day gets no entry at all, so the key is missing
		// rather than 0.
		book.outofPrint = true;
		Do("days 1");
		ToHour(10);
		Assert.False(book.DailySalesBS.ContainsKey(Clock.gameDayRecord));
		Assert.Empty(Engine.Errors);
	}

	// Deliver orders
	[Fact]
	public void DeliveringPaysTheFeeAndTheDaysEndBooksBothOrdersOneByAutoDelivery()
	{
		Play();
		ToHour(10);
		// ToHour(10) puts the day's 9 o'clock market run behind, so the preset orders of 120 and
		// 40 are the only ones pending.
		Book moon = Publish(0, 1000), garden = Publish(2, 1000);
		moon.pubRecOrder = 120;
		garden.pubRecOrder = 40;
		long cash = Pub.cash;
		// Delivering 120 copies by hand costs 3 started fifties × 5,000 = 15,000 at once. Turning
		// on auto delivery for book 2 charges nothing yet.
		Do("tap OrderBtn", "click 배송 : 달빛", "click 자동배송 꺼짐 : 작은");
		Assert.Equal(cash - 15000, Pub.cash);
		Assert.Contains("[Label] 배송 완료 (오늘 마감때 판매 처리)", Screen());
		Assert.Contains("[Button] 자동배송 켜짐 : 작은 정원 가꾸기", Screen());
		Do("click 닫기", "days 1");
		// At the day's end book 0's 120 copies reach the stores and book 2 ships its 40 by auto
		// delivery for 5,000 + 40 × 200 = 13,000. The income is 120 × 9,100 + 40 × 10,500, which
		// is 70% of each price.
		Assert.Equal((880, 0, 120), (moon.publisherStock, moon.pubRecOrder, moon.storeStock));
		Assert.Equal((960, 0, 40), (garden.publisherStock, garden.pubRecOrder, garden.storeStock));
		Assert.Equal(cash - 15000 - (5000 + 40 * 200) + 120 * 9100 + 40 * 10500, Pub.cash);
		Assert.Contains("합계 160권의 주문의 대금으로", Screen());
		// Delivered before 9: the day's end books it, and the stores' 9 o'clock order stays pending.
		moon.pubRecOrder = 50;
		// The reorder flag with a backlog of 30 stands in for the stores' own reorder. The 50
		// delivered now leave 830 in stock, and the reorder placed at 9 becomes the new pending
		// order instead of being shipped.
		moon.reorderNow = true;
		moon.orderLeft = 30;
		Do("tap OrderBtn", "click 배송 : 달빛", "click 닫기");
		ToHour(10);
		int reorder = moon.reorderNum;
		Do("days 1");
		Assert.Equal((830, reorder, false), (moon.publisherStock, moon.pubRecOrder, moon.delayed));
		// An auto-delivery book delivered by hand pays its fee once.
		garden.pubRecOrder = 40;
		// Book 2 still has auto delivery on. Its manual delivery is charged on the click, so the
		// day's end adds no second fee and ships nothing more, leaving 960 − 40 = 920.
		Do("tap OrderBtn", "click 배송 : 작은", "click 닫기");
		long fees = Pub.deliveryCostTotal;
		Do("days 1");
		Assert.Equal((fees, 920), (Pub.deliveryCostTotal, garden.publisherStock));
		Assert.Empty(Engine.Errors);
	}

	// Advertise a book
	[Fact]
	public void AdvertisingPaysRaisesTheAdIndexAndEndsWithAMessage()
	{
		Play();
		Book book = Publish(0, 1000);
		// An ad needs a free marketing staff member. While the ad runs, that counter drops to 0
		// and the running-ad counter rises to 1.
		Pub.salesStaffNum = Pub.totalSalesCur = 1;
		float index = book.adsIndex;
		// The newspaper ad costs 500,000, runs 10 days and lifts the ad index by at least its
		// 20-point increase.
		Do("tap AdsBtn", "select 신문 광고", "click 광고 실행");
		Assert.Equal((4500000L, 0, 1), (Pub.cash, Pub.totalSalesCur, Pub.totalAdsCur));
		Assert.Equal((true, 10, 20f), (book.advertised, book.adsDay, book.increaseAmt));
		Assert.True(book.adsIndex >= index + 20);
		Assert.Contains("달빛 서점의 광고를 시작했습니다.", Screen());
		// Ten day passes match the ad's 10 days. After them the book is no longer advertised and
		// the running-ad counter returns to 0.
		Do("click 확인", "days 10");
		Assert.Equal((false, 0), (book.advertised, Pub.totalAdsCur));
		Assert.Contains("달빛 서점의 광고가 종료되었습니다.", Screen());
		Assert.Empty(Engine.Errors);
	}

	// Item store
	[Fact]
	public void StoreOpensAndAnUnpaidPurchaseGrantsNothing()
	{
		Play();
		// With answerPaid false, as GameTest's constructor leaves it, buying card 6 (strCard[5])
		// is declined and neither the card nor an out-of-print right is granted.
		Do("tap StoreBtn", "select 전략 카드 6", "click 구매");
		Assert.Contains("결제되지 않았습니다. 아무것도 지급되지 않았습니다.", Screen());
		Assert.False(Pub.strCard[5].paid);
		Assert.Equal(0, GameManager.Instance().opRights);
		// After the popup closes, tapping StoreBtn again leaves the store window shut.
		Do("click 확인", "tap StoreBtn");
		Assert.False(Sub.openStoreWin);
		Assert.DoesNotContain("아이템 상점", Screen());
		Assert.Empty(Engine.Errors);
	}

	[Theory]
	[InlineData("절판권")]
	[InlineData("전략 카드 6")]
	public void PaidPurchaseGrantsTheItem(string item)
	{
		Play();
		// With answerPaid true, the billing service reports the purchase as paid.
		Billing.BillingService.answerPaid = true;
		Do("tap StoreBtn", "select " + item, "click 구매");
		Assert.Contains("구매가 완료되었습니다.", Screen());
		// The out-of-print right raises opRights and its saved PlayerPrefs copy to 1, while card 6
		// marks strCard[5] as paid instead.
		bool right = item == "절판권";
		Assert.Equal(right ? 1 : 0, GameManager.Instance().opRights);
		Assert.Equal(right ? 1 : 0, PlayerPrefs.GetInt("outofprint"));
		Assert.Equal(!right, Pub.strCard[5].paid);
		Do("click 확인");
		Assert.Equal(right, Screen().Contains("전략카드 : 전략 카드 6"));
	}

	#region SubWindow: making, delivering, ads

	/// <summary>
	/// Each row gives the book, the run, whether it is a reprint, the cost and the line days. 1,000
	/// copies of book 0 cost 4,020,000 over 9 days and 10,000 cost 13,200,000 over 11, while a
	/// reprint of 5,000 costs only 5,000 × 1,020 = 5,100,000 over 3 days.
	/// </summary>
	[Theory]
	[InlineData("달빛", "1000부", false, 4020000, 9)]
	[InlineData("달빛", "10000부", false, 13200000, 11)]
	[InlineData("숲속", "1000부", false, 4676000, 7)]
	[InlineData("정원", "5000부", false, 14800000, 9)]
	[InlineData("달빛", "5000부", true, 5100000, 3)]
	public void MakeCostAndDaysFollowPagesColourCoverRunAndEdition(string name, string run, bool reprint, long cost, int days)
	{
		Play();
		// With 100,000,000 in cash, no row is refused for lack of money.
		Pub.cash = 100000000;
		if (reprint)
		{
			// A reprint needs the book in the publisher's list already, and a stock of 0 is
			// enough.
			Publish(0, 0);
		}
		Do("tap MakeBook1", "select " + name + (reprint ? " 서점 (재판)" : ""), "select " + run, "click 제작");
		Assert.Equal(100000000 - cost, Pub.cash);
		Assert.Equal(days, Lines.lineday[0]);
		Assert.Equal(days - 1, Market.producingBooks[0].day);
	}

	[Fact]
	public void StrategyCardTwoHalvesTheDaysWhileItsEffectRuns()
	{
		Play();
		// While card 2 is in use, the shown period is halved to 9 / 2 = 4 in integer division.
		// Marking its effect ended before the click brings the line back to 9 days, so the halving
		// is read when the book is made, not when it is selected.
		Pub.strCard[2].used = true;
		Do("tap MakeBook1", "select 달빛");
		Assert.Contains("[Label] 제작 기간 : 4일  (전략카드 효과로 제작기간이 절반입니다.)", Screen());
		Pub.strCard[2].effectEnd = true;
		Do("click 제작");
		Assert.Equal(9, Lines.lineday[0]);
	}

	[Fact]
	public void DesignStaffTakesTheDesignFeeOffOneNewBook()
	{
		Play();
		// One free design slot takes the 2,000,000 design fee off, giving 4,020,000 − 2,000,000 =
		// 2,020,000, and the slot is used up.
		Pub.totalDesignCur = 1;
		Do("tap MakeBook1", "select 달빛", "click 제작");
		Assert.Equal(5000000 - 2020000, Pub.cash);
		Assert.Equal(0, Pub.totalDesignCur);
	}

	[Theory]
	[InlineData("cash", "자금이 부족합니다.")]
	[InlineData("closed", "이 제작라인은 아직 열리지 않았습니다.")]
	[InlineData("busy", "이 제작라인은 아직 책을 만드는 중입니다.")]
	public void MakeRefusesShortCashAClosedLineAndABusyLine(string mistake, string popup)
	{
		Play();
		if (mistake == "cash")
		{
			// 4,000,000 is just short of the 4,020,000 cost.
			Pub.cash = 4000000;
		}
		Lines.line1active = mistake == "busy";
		Do(mistake == "closed" ? "tap MakeBook2" : "tap MakeBook1", "select 달빛", "click 제작");
		Assert.Contains(popup, Screen());
		Assert.Equal(mistake == "cash" ? 4000000 : 5000000, Pub.cash);
		Assert.Empty(Market.producingBooks);
		Assert.False(Market.books[0].printing);
	}

	[Fact]
	public void DeliverRefusesAnOrderLargerThanTheStock()
	{
		Play();
		Book book = Publish(0, 50);
		// An order of 120 against 50 copies in stock is refused as a whole, and no partial
		// delivery is made.
		book.pubRecOrder = 120;
		Do("press FaxBtn", "click 배송 : 달빛");
		Assert.Contains("재고가 부족하여 이 주문을 배송할 수 없습니다.", Screen());
		Assert.Equal((5000000L, 0, false), (Pub.cash, book.dealedAmount, book.orderDealed));
	}

	[Theory]
	[InlineData("staff", "마케팅 직원이 없습니다")]
	[InlineData("cash", "자금이 부족합니다.")]
	[InlineData("advertised", "이미 광고중인 책입니다.")]
	public void AdRefusesWithoutMarketingStaffCashOrWhileOnAir(string mistake, string popup)
	{
		Play();
		Book book = Publish(0, 100);
		// Each row breaks one condition: no marketing staff, 400,000 in cash below the ad's cost,
		// or an ad already running.
		Pub.totalSalesCur = mistake == "staff" ? 0 : 1;
		Pub.cash = mistake == "cash" ? 400000 : 5000000;
		book.advertised = mistake == "advertised";
		Do("press AdvertiseBtn", "click 광고 실행");
		Assert.Contains(popup, Screen());
		Assert.Equal(mistake == "cash" ? 400000 : 5000000, Pub.cash);
		Assert.Equal(0, book.adsNums);
	}

	[Fact]
	public void AdSuitingTheGenreCountsOneAndAHalfTimes()
	{
		Play();
		Book book = Publish(0, 100);
		Pub.totalSalesCur = 1;
		Pub.cash = 20000000;
		// The TV ad suits book 0's genre, so its increase is multiplied by 1.5 to reach 225. It
		// costs 10,000,000 and runs 30 days.
		Do("press AdvertiseBtn", "select TV 광고");
		Assert.Contains("책의 장르에 맞는 광고입니다. 효과 1.5배", Screen());
		Do("click 광고 실행");
		Assert.Equal((225f, 30, 10000000L), (book.increaseAmt, book.adsDay, Pub.cash));
	}
	#endregion

	#region BookMarket

	/// <summary>
	/// requiredFameStage maps to the fame a book needs: stages 0 and 1 need none, 2 needs 50, 3
	/// needs 150 and 5 needs 1,000.
	/// </summary>
	[Theory]
	[InlineData(0, 0)]
	[InlineData(1, 0)]
	[InlineData(2, 50)]
	[InlineData(3, 150)]
	[InlineData(5, 1000)]
	public void BookSettingTakesRequiredFameFromTheFameStage(int stage, int fame)
	{
		Play();
		Book book = Market.books[0];
		book.requiredFameStage = stage;
		Market.BookSetting(book);
		Assert.Equal(fame, book.requiredFame);
	}

	[Fact]
	public void BookSettingScalesAdLimitsAndStagePointsWithLevel()
	{
		Play();
		Book book = Market.books[3];
		// A stage3Point set beforehand survives BookSetting, while stage2Point is filled in as
		// 15,000.
		book.stage3Point = 99;
		Market.BookSetting(book);
		Assert.Equal((1.6, 800.0, 16.0, 32.0), (Math.Round(book.minimumAds, 3), Math.Round(book.maxAdsIndex, 3), Math.Round(book.naturalAdsLimit, 3), Math.Round(book.nochanAds, 3)));
		Assert.Equal(4.6, book.adsIndex, 3);
		Assert.Equal((15000, 99), (book.stage2Point, book.stage3Point));
		Book zero = Market.books[0];
		// A bookLevel of 0 is raised to 1, which gives a minimumAds of 0.7.
		zero.bookLevel = 0;
		Market.BookSetting(zero);
		Assert.Equal((0.7, 1), (Math.Round(zero.minimumAds, 3), zero.bookLevel));
	}

	/// <summary>
	/// A supply ratio of 70 leaves the ad index as it is, 60 raises it by 5% and 80 lowers it by
	/// 5%. At maxAdsIndex the rise is held at the cap, so 1,000 stays 1,000. The returned order
	/// lies from 1 to the new index plus 1.
	/// </summary>
	[Theory]
	[InlineData(60, 100f, 105f)]
	[InlineData(70, 100f, 100f)]
	[InlineData(80, 100f, 95f)]
	[InlineData(60, 1000f, 1000f)]
	public void MarketOrdersGrowOrShrinkTheAdIndexBySupplyRatio(int ratio, float start, float index)
	{
		Play();
		Book book = Fresh(0);
		book.supplyRatio = ratio;
		book.maxAdsIndex = 1000;
		book.adsIndex = start;
		int ordered = Market.MarketOrders(book);
		Assert.Equal(index, book.adsIndex, 3);
		Assert.InRange(ordered, 1, (int)index + 1);
	}

	// Quality 289 gives design 28: at the average price 28 * 0.8 = rate 22 (23 in 100); 20% off adds
	// half (31 in 100); 20% over takes it all (7 in 100); far over floors the total at 5 (5 in 100).
	// The book's author at fame 700 adds 105 to the quality: design 39, rate 31 (32 in 100).
	[Theory]
	[InlineData(13000, 0, 23)]
	[InlineData(10400, 0, 31)]
	[InlineData(15600, 0, 7)]
	[InlineData(39000, 0, 5)]
	[InlineData(13000, 700, 32)]
	public void BookContentProcessChanceFollowsThePriceRules(int price, int authorFame, int percent)
	{
		Play();
		Book book = Fresh(0);
		book.price = price;
		Market.authors[0].Fame = authorFame;
		int bought = 0;
		// Over 10,000 rolls, the count per 100 must fall within 2.5 points of the expected chance.
		for (int i = 0; i < 10000; i++)
		{
			bought += Market.BookContentProcess(book) ? 1 : 0;
		}
		Assert.InRange(bought / 100.0, percent - 2.5, percent + 2.5);
	}

	// storeStock and orderDaily in; copies sold, the order sent to the publisher and the stage out.
	[Theory]
	[InlineData(1, 0, 100, 30, 30, 0, 1)]
	[InlineData(1, 0, 50, 30, 30, 60, 1)]
	[InlineData(1, 0, 10, 30, 10, 80, 1)]
	[InlineData(1, 480, 100, 30, 30, 180, 2)]
	[InlineData(2, 1990, 150, 30, 30, 300, 3)]
	[InlineData(3, 400, 1000, 30, 30, 0, 3)]
	public void StoreSalesSellFromStockAndReorderByStage(int stage, int salesVol, int storeStock, int daily, int sold, int reorder, int newStage)
	{
		Play();
		Book book = Fresh(0);
		book.orderStage = stage;
		book.salesVol = salesVol;
		book.storeStock = storeStock;
		book.orderDaily = daily;
		// Copies sold are the order capped by the shelf, so 10 on the shelf against an order of 30
		// sells 10. At stage 1 the reorder grows as the shelf empties: 70 left asks for nothing,
		// 20 left for 60, none left for 80. 30 more sales after 480 lift a stage 1 book to stage
		// 2, 30 more after 1,990 lift a stage 2 book to stage 3, and at stage 3 nothing is
		// reordered here.
		Market.StoreSales(book);
		Assert.Equal((sold, Math.Max(0, storeStock - daily), reorder, newStage), (book.salesVolDaily, book.storeStock, book.pubRecOrder, book.orderStage));
	}

	[Theory]
	[InlineData(0, 0)]
	[InlineData(25, 25)]
	public void FlaggedBookReordersOnlyItsBacklogAndZeroSendsNothing(int backlog, int order)
	{
		Play();
		Book book = Fresh(0);
		book.reorderNow = true;
		book.orderLeft = backlog;
		book.orderDaily = 30;
		// With the reorder flag set, CheckStock sends only the backlog, ignores the daily 30 and
		// clears orderLeft. The book joins the day's order list only when something is sent.
		Market.CheckStock(book);
		Assert.Equal((order, 0), (book.pubRecOrder, book.orderLeft));
		Assert.Equal(order == 0 ? 0 : 1, Market.dailyOrderBooks.Count);
	}

	[Fact]
	public void ManiaRollsNeverAllSucceedBecauseOfTheFloor()
	{
		Play();
		Pub.averageBookIndex = 3000;
		Book book = Fresh(0);
		book.salesVolDaily = 100000;
		// Even a 100,000-copy day leaves the mania between 850 and 998.
		Market.CheckMania(book);
		Assert.InRange(Pub.mania, 850, 998);
	}

	[Fact]
	public void FameCarriesLeftoverSalesAndStopsOverOneThousand()
	{
		Play();
		Book book = Fresh(0);
		Author author = Market.authors[0];
		int[] sales = { 2500, 600, 900 };
		int[] fame = { 2, 3, 3 }, authorFame = { 8, 10, 13 };
		// Sales carry over between calls: 2,500 gives the publisher 2 fame and the author 8, 600
		// more give 3 and 10, and 900 more leave the publisher at 3 while the author reaches 13.
		for (int i = 0; i < sales.Length; i++)
		{
			book.salesVolDaily = sales[i];
			Market.AddFame(book);
			Assert.Equal((fame[i], authorFame[i]), (Pub.Fame, author.Fame));
		}
		// Fame above 1,000 stops growing, even after a 5,000-copy day.
		Pub.Fame = 1001;
		author.Fame = 1001;
		book.salesVolDaily = 5000;
		Market.AddFame(book);
		Assert.Equal((1001, 1001), (Pub.Fame, author.Fame));
	}
	#endregion

	#region PublisherManager

	/// <summary>
	/// Each row gives copies delivered, auto delivery, admin points, cost reduction percent and the
	/// fee. The fee is 5,000 per started 50 copies, so 1 copy costs 5,000 and 120 cost 15,000, and
	/// a 20% reduction turns 15,000 into 12,000. Auto delivery adds 200 a copy, so 40 copies cost
	/// 5,000 + 8,000 = 13,000, unless 5 admin points drop the surcharge. The auto-delivery counter
	/// resets to 0 afterwards.
	/// </summary>
	[Theory]
	[InlineData(50, false, 0, 0, 5000)]
	[InlineData(120, false, 0, 0, 15000)]
	[InlineData(1, false, 0, 0, 5000)]
	[InlineData(120, false, 0, 20, 12000)]
	[InlineData(40, true, 0, 0, 13000)]
	[InlineData(40, true, 5, 0, 5000)]
	public void DeliveryFeeIsPerStartedFiftyPlusAutoSurchargeLessCostReduction(int amount, bool auto, int admin, int reduction, int fee)
	{
		Play();
		Book book = Publish(0, 1000);
		book.dealedAmount = amount;
		book.autoDealOrder = auto;
		Pub.totalAdminCur = admin;
		Pub.costReduction = reduction;
		Manager.DeliveryProcess(book);
		Assert.Equal((5000000L - fee, fee, 0), (Pub.cash, Pub.deliveryCostTotal, book.autoAmtForCost));
	}

	/// <summary>
	/// Auto delivery ships the smaller of order and stock, so 100 ordered with 30 in stock ships 30
	/// and leaves 70 pending and late. Fame rises by shipped / 70 and drops by 1 when anything
	/// stays pending. Cash gains 9,100 a copy less the per-fifty fee and 200 a copy: for 30 copies,
	/// 273,000 − 5,000 − 6,000.
	/// </summary>
	[Theory]
	[InlineData(100, 150, 100, 0)]
	[InlineData(100, 30, 30, 70)]
	[InlineData(100, 50, 50, 50)]
	[InlineData(100, 0, 0, 100)]
	public void AutoDeliveryShipsWhatStockAllowsAndKeepsTheRestPendingAndLate(int order, int stock, int shipped, int pending)
	{
		Play();
		Book book = Publish(0, stock);
		book.pubRecOrder = order;
		book.autoDealOrder = true;
		// Fame starts at 10, so a drop for a late order can be seen.
		Pub.Fame = 10;
		Manager.DailyOrderCheck();
		Assert.Equal((stock - shipped, shipped, pending), (book.publisherStock, book.storeStock, book.pubRecOrder));
		Assert.Equal(pending > 0, book.delayed);
		Assert.Equal(10 + shipped / 70 - (pending > 0 ? 1 : 0), Pub.Fame);
		Assert.Equal(5000000L + shipped * 9100 - (shipped + 49) / 50 * 5000 - shipped * 200, Pub.cash);
	}

	/// <summary>
	/// With nothing in stock, the whole order is late on its first day: 70 copies cost 1 fame, and
	/// 5,000 copies cost 6 at fame 100 but only 3 at fame 40.
	/// </summary>
	[Theory]
	[InlineData(70, 100, 99)]
	[InlineData(5000, 100, 94)]
	[InlineData(5000, 40, 37)]
	public void LateOrderCostsFameByItsSizeCappedByFame(int order, int fame, int after)
	{
		Play();
		Book book = Publish(0, 0);
		book.pubRecOrder = order;
		Pub.Fame = fame;
		Manager.DailyOrderCheck();
		Assert.Equal((after, 1, true), (Pub.Fame, book.delayedDay, book.delayed));
	}

	[Fact]
	public void OrderLateSixDaysIsCancelledWithTenPercentCompensation()
	{
		Play();
		Book book = Publish(0, 0);
		book.pubRecOrder = 70;
		Pub.Fame = 100;
		float index = book.adsIndex;
		// Fame falls by 1, 1, 2, 2, 2 and 3 over the late days while cash stays untouched. The
		// sixth check cancels the order, pays 10% of 70 × 13,000 = 91,000 and cuts the ad index by
		// 4.
		int[] fame = { 99, 98, 96, 94, 92, 89 };
		for (int day = 0; day < 6; day++)
		{
			Assert.Equal(5000000L, Pub.cash);
			Manager.DailyOrderCheck();
			Assert.Equal(fame[day], Pub.Fame);
		}
		Assert.Equal((5000000L - 91000, 0, 0, false), (Pub.cash, book.pubRecOrder, book.delayedDay, book.delayed));
		Assert.Equal(index - 4, book.adsIndex, 3);
	}

	[Fact]
	public void MonthlyCostAddsOfficeStaffStorageOpenLoansAndRoyalty()
	{
		Play();
		Publish(0, 100);
		Publish(2, 200);
		Pub.totalStaffNum = 2;
		Pub.royaltyNotice = 1234;
		// The refunded loan is left out of monthLoanTotal.
		Pub.loanList = new List<Loan> { new Loan { monthPay = 100000 }, new Loan { monthPay = 50000, refunded = true } };
		// The second call gives the same totals, so the figures are recomputed rather than added
		// to. They are 300 copies × 30 = 9,000 for storage, plus 300,000 for the office, 2 ×
		// 3,000,000 for staff, the open loan's 100,000 and the royalty notice.
		Manager.CalculMonthlyCost();
		Manager.CalculMonthlyCost();
		Assert.Equal((300, 100000L, 9000), (Pub.bookStock, Pub.monthLoanTotal, Pub.storageCostMonthly));
		Assert.Equal(300000 + 2 * 3000000 + 9000 + 100000 + 1234, Pub.monthlyCost);
	}
	#endregion

	#region BookMakeLine

	[Fact]
	public void LineCountsDownToZeroAndIsFreedOnTheNextDay()
	{
		Play();
		Lines.IncreaseLine();
		Lines.StartMake(3, Market.books[0], 2, "new", 500);
		Assert.Equal(("달빛 서점", "3 일 남음", "500 부", false), (Lines.line2Name.text, Lines.line2Day.text, Lines.line2Many.text, Lines.line2btn.interactable));
		// Each DayPass lowers the count by one while the line stays active, down to 0 with the bar
		// full. Only the fourth pass frees the line and clears its lineday slot.
		for (int day = 2; day >= 0; day--)
		{
			Lines.DayPass();
			Assert.Equal((day + " 일 남음", true), (Lines.line2Day.text, Lines.line2active));
		}
		Assert.Equal(1f, Lines.line2Bar.transform.localScale.x, 3);
		Lines.DayPass();
		Assert.Equal(("터치하여 책 만들기", false, true, 0), (Lines.line2Name.text, Lines.line2active, Lines.line2btn.interactable, Lines.lineday[1]));
	}

	[Fact]
	public void IncreaseLineOpensLinesTwoToFiveInTurnAndResetKeepsUnboughtLinesShut()
	{
		Play();
		Lines.ResetLine(3);
		Assert.Equal(("제작라인 추가", false), (Lines.line3Name.text, Lines.line3btn.interactable));
		for (int i = 0; i < 5; i++)
		{
			Lines.IncreaseLine();
		}
		Assert.Equal((5, true, true, true, true), (Pub.maxMakeNum, Lines.line2bought, Lines.line3bought, Lines.line4bought, Lines.line5bought));
		Lines.ResetLine(3);
		Assert.Equal(("터치하여 책 만들기", true), (Lines.line3Name.text, Lines.line3btn.interactable));
	}
	#endregion
}
