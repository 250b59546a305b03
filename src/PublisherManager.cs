/*
 * Runs the player's publishing company each game day: it fills automatic book orders from stock,
 * charges delivery, books sale income and fame, and punishes late orders. DailyOrderCheck is the
 * daily entry point. It walks myPub.bookList and, per book, sets dealedAmount, calls
 * DeliveryProcess to charge for shipping, then DealOrder to move copies and money. DealOrder hands
 * unfilled orders to DelayOrder, which can end in Compensation. Running totals in the daily fields
 * are summed during that walk, reported once by ShowDailyResult and then reset. Update watches
 * myPub.cash and pauses the game while it is negative.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PublisherManager : MonoBehaviour
{
	/// <summary>
	/// Set by the first Awake; later copies on other GameObjects destroy themselves. Instance()
	/// returns this field and never creates one.
	/// </summary>
	private static PublisherManager instance;

	public Sprite[] office1lvImg;
	public Sprite[] office2lvImg;
	public Sprite[] office3lvImg;
	public Sprite[] office4lvImg;
	public Sprite[] office5lvImg;
	public Sprite faxImg;
	public UnityEngine.UI.Image mainoffImg;

	GameManager gm;
	BookMarket bm;
	/// <summary>
	/// Static and shared by every instance; SetLang fills it from one language table, and index 0
	/// (cost cut) and 1 (income boost) are shown as event messages.
	/// </summary>
	static string[] gmstr = new string[2];

	string[] gmKor = new[] { "전략 카드의 효과로 비용이 감소했습니다.", "전략 카드의 효과로 수입이 증가했습니다." };
	string[] gmEng = new[] { "The cost was reduced by to the effect of the strategic card.", "Income was increased by to the effect of the strategic card." };
	string[] gmChi;


	public Publisher myPub = new Publisher();

	public bool minusCash;
	/// <summary>
	/// Internal latch so the negative-cash reaction runs once per dip below zero; minusCash mirrors
	/// it for other scripts.
	/// </summary>
	bool minusCashB;

	/// <summary>
	/// Reset at the start of each DailyOrderCheck and set when any automatic order could not be
	/// fully filled, which plays the error sound once for the day.
	/// </summary>
	public bool delayedExist;

	private void Awake()
	{
		if (instance == null)
		{
			instance = this;
		}
		else if (instance != null && instance.gameObject != gameObject)
		{
			Destroy(gameObject);
		}
	}

	// Use this for initialization
	void Start()
	{
		bm = BookMarket.Instance();
		gm = GameManager.Instance();
		SetLang();
	}

	public void SetLang()
	{
		switch (GameManager.Instance().lang)
		{
			case Language.Korean:
				for (int i = 0; i < gmKor.Length; i++)
				{
					gmstr[i] = gmKor[i];
				}
				break;
			case Language.English:
				for (int i = 0; i < gmEng.Length; i++)
				{
					gmstr[i] = gmEng[i];
				}
				break;
			case Language.Chinese:
				for (int i = 0; i < gmChi.Length; i++)
				{
					gmstr[i] = gmChi[i];
				}
				break;
			default:
				break;
		}
	}


	/// <summary>
	/// Applies the office level: each level 1 to 5 sets staffLimit, and only level 1 also sets the
	/// monthly office cost and a random office sprite. Starting cash is given once, guarded by
	/// myPub.initialSetup, so calling this again after a load does not refill cash. Daily staff
	/// cost is the monthly cost over a 30-day month.
	/// </summary>
	public void SetInitial()
	{
		switch (myPub.officeLevel)
		{
			case 1:
				myPub.staffLimit = 2;
				myPub.officeCostMonthly = 300000;
				if (mainoffImg != null)
				{
					mainoffImg.sprite = office1lvImg[Random.Range(0, office1lvImg.Length)];
				}
				break;
			case 2:
				myPub.staffLimit = 5;
				break;
			case 3:
				myPub.staffLimit = 9;
				break;
			case 4:
				myPub.staffLimit = 12;
				break;
			case 5:
				myPub.staffLimit = 15;
				break;
		}

		if (!myPub.initialSetup)
		{
			Debug.Log("Mypub initial setup called");
			myPub.initialSetup = true;
			myPub.cash = GameManager.Instance().initialCash;
		}

		myPub.staffCost = GameManager.Instance().staffCost;
		myPub.staffCostPerDay = myPub.staffCost / 30;
		Debug.Log("mypub staffCostPerDay is " + myPub.staffCostPerDay);
	}

	/// <summary>
	/// Recomputes stock and the loan total from zero on each call, so repeated calls do not pile
	/// up; only officeCostTotal accrues, by 1/30 of the monthly office cost per call. Unrefunded
	/// loans count toward monthLoanTotal.
	/// </summary>
	public void CalculMonthlyCost()
	{
		myPub.bookStock = 0;
		myPub.monthLoanTotal = 0;

		foreach (Book eachBook in myPub.bookList)
		{
			myPub.bookStock += eachBook.publisherStock;
		}

		foreach (Loan eachLoan in myPub.loanList)
		{
			if (!eachLoan.refunded)
				myPub.monthLoanTotal += eachLoan.monthPay;
		}

		//매일 30일분치 사무실비 지불
		myPub.officeCostTotal += myPub.officeCostMonthly / 30;
		myPub.storageCostMonthly = myPub.storageCostPerBook * myPub.bookStock;
		// Example: office 300000, 2 staff at 200000, storage 50000, loans 100000, royalties 0
		// gives 300000 + 400000 + 50000 + 100000 = 850000.
		myPub.monthlyCost = myPub.officeCostMonthly + (myPub.totalStaffNum * myPub.staffCost) + myPub.storageCostMonthly + myPub.monthLoanTotal + myPub.royaltyNotice;
	}


	// Update is called once per frame
	void Update()
	{
		// When cash is exactly zero neither branch runs, so the paused or running state is kept as
		// it is.
		if (myPub.cash < 0 && !minusCashB)
		{
			TimeManager.Instance().stopGame = true;
			minusCashB = true;
			minusCash = true;

			DealMinusCash();
		}
		if (myPub.cash > 0 && minusCashB)
		{
			TimeManager.Instance().stopGame = false;
			minusCashB = false;
			minusCash = false;
		}
	}

	/// <summary>
	/// Tells the player to borrow. If all four fundBool entries checked here are set, no lender is
	/// left: the game switches to GameOver, the next music is started and the scene returns to the
	/// main menu after 4 seconds.
	/// </summary>
	public void DealMinusCash()
	{
		if (GameManager.Instance().lang == Language.Korean)
		{
			SubWindow.Instance().PopupMsgFunc("보유 현금자산이 마이너스가 됐습니다. 경영기획 메뉴-> 자금조달 항목을 통해 돈을 빌려 현금자산을 플러스로 만들어야 계속 게임을 진행할 수 있습니다.");
		}
		else if (GameManager.Instance().lang == Language.English)
		{
			SubWindow.Instance().PopupMsgFunc("Your cash is negative. You should borrow money (Business planning -> Financing menu).");
		}

		if (SubWindow2.Instance().fundBool[0] && SubWindow2.Instance().fundBool[1] && SubWindow2.Instance().fundBool[2] && SubWindow2.Instance().fundBool[3])
		{
			if (GameManager.Instance().lang == Language.Korean)
			{
				SubWindow.Instance().PopupMsgFunc("모든 대출이 현재 실행중이므로 더이상 자금을 빌릴 수 없습니다. 게임이 여기서 종료됩니다.");
			}
			else if (GameManager.Instance().lang == Language.English)
			{
				SubWindow.Instance().PopupMsgFunc("Maximum money had been borrowed from all lenders so you can't borrow more. Game ends here.");
			}
			GameManager.Instance().ChangeGameState(GameState.GameOver);
			StartCoroutine(SoundManager.Instance().PlayNextBGM());
			StartCoroutine(waitAndEnd(4f));
		}
	}

	IEnumerator waitAndEnd(float t)
	{
		yield return new WaitForSeconds(t);
		//강제 종료
		GameManager.Instance().ReturnToMain();
	}

	public static PublisherManager Instance()
	{
		return instance;
	}


	/// <summary>
	/// Example of a short automatic order: pubRecOrder 100 with 30 in stock ships 30, leaves
	/// pubRecOrder at 70 and marks partDelivered; with 0 in stock nothing ships, dealedAmount stays
	/// 0 and DealOrder later treats the still pending order as delayed.
	/// </summary>
	public void DailyOrderCheck()
	{
		//자동주문의경우 주문수량만큼 발주/신주의경우 주문수량만큼을 발주가능한지 확인
		delayedExist = false;

		foreach (Book eachBook in myPub.bookList)
		{
			//자동 주문의 경우 재고가 부족하면 가능한 범위까지 배송, 신주 주문의경우 못함

			// An order already delivered by hand today is booked by DealOrder alone.
			if (eachBook.autoDealOrder && !(eachBook.orderDealed && eachBook.dealedAmount > 0))
			{
				if (eachBook.publisherStock >= eachBook.pubRecOrder)
				{
					eachBook.dealedAmount = eachBook.pubRecOrder;
					eachBook.partDelivered = false;
				}
				else
				{
					if (eachBook.publisherStock > 0)
					{
						eachBook.pubRecOrder -= eachBook.publisherStock;
						eachBook.dealedAmount = eachBook.publisherStock;

						eachBook.partDelivered = true;

						//part delivered!
						//지연가산!
						if (GameManager.Instance().lang == Language.Korean)
						{
							MsgWindow.SystemMsg("재고가 부족하여 " + eachBook.Name + "의 주문의 일부만 배송했습니다.", msgType.events);
						}
						else if (GameManager.Instance().lang == Language.English)
						{
							MsgWindow.SystemMsg(eachBook.Name + "'s order was partially delivered due to a stock shortage.", msgType.events);
						}

					}
					else if (eachBook.publisherStock == 0)
					{
						eachBook.dealedAmount = 0;

						if (GameManager.Instance().lang == Language.Korean)
						{
							MsgWindow.SystemMsg("재고가 부족하여 " + eachBook.Name + "의 주문을 배송할 수 없습니다.", msgType.events);
						}
						else if (GameManager.Instance().lang == Language.English)
						{
							MsgWindow.SystemMsg(eachBook.Name + "'s order can't be delivered due to a stock shortage.", msgType.events);
						}
					}

					delayedExist = true;
				}

				DeliveryProcess(eachBook);
			}

			// Runs for every book, automatic or not, so orders dealt by hand elsewhere are settled
			// here too.
			DealOrder(eachBook);
		}

		if (delayedExist)
		{
			SoundManager.Instance().Play(SoundManager.Instance().errorEffect, false);
			Debug.Log("delay exist called");
		}

		ShowDailyResult();
	}

	/// <summary>
	/// Daily totals filled by DeliveryProcessM, DeliveryProcessA and DealOrder during one
	/// DailyOrderCheck, then cleared by ShowDailyResult.
	/// </summary>
	int totalDeliveryFee;
	int totalDailyOrder;
	long totalDailyRecMoney;
	string longname;
	int deliveredBook;
	List<string> booknames = new List<string>();

	/// <summary>
	/// Reports only when some copies were sold today. deliveredBook counts entries in booknames, so
	/// a book added twice counts twice. The English line shows the delivery fee divided by
	/// gm.dollarRate.
	/// </summary>
	public void ShowDailyResult()
	{
		if (totalDailyOrder != 0)
		{
			foreach (string eachname in booknames)
			{
				deliveredBook++;
			}

			if (GameManager.Instance().lang == Language.Korean)
			{
				MsgWindow.SystemMsg("총 " + deliveredBook + "종의 배송을 완료했으며 물류비로 " + GameManager.Instance().ReturnSimpleStr(totalDeliveryFee) + "원을 지불했습니다.", msgType.news);
				MsgWindow.SystemMsg("합계 " + totalDailyOrder + "권의 주문의 대금으로 " + GameManager.Instance().ReturnSimpleStr(totalDailyRecMoney) + "원을 수령했습니다.", msgType.accounting);
			}
			else if (GameManager.Instance().lang == Language.English)
			{
				MsgWindow.SystemMsg("$" + totalDeliveryFee / gm.dollarRate + " was paid for a total of " + deliveredBook + " book delivered.", msgType.news);
				MsgWindow.SystemMsg(GameManager.Instance().ReturnSimpleStr(totalDailyRecMoney) + " was received for a total of " + totalDailyOrder + " books ordered.", msgType.accounting);
			}

			GetFame(totalDailyOrder);

			SoundManager.Instance().Play(SoundManager.Instance().checkoutEffect, false);
			GameManager.Instance().startMoneyAnimBool = true;

			totalDailyRecMoney = 0;
			totalDailyOrder = 0;
			totalDeliveryFee = 0;
			deliveredBook = 0;
			booknames.Clear();
			longname = string.Empty;
		}
	}

	int famecount;

	/// <summary>
	/// Each getFamePoint copies sold give one fame point and the remainder carries over in
	/// famecount. Example: getFamePoint 100, famecount 30, 250 sold gives 280, so Fame rises by 2
	/// and 80 is kept.
	/// </summary>
	public void GetFame(int totalDailyOrder)
	{
		famecount += totalDailyOrder;

		while (famecount / GameManager.Instance().getFamePoint > 0)
		{
			myPub.Fame++;
			famecount -= GameManager.Instance().getFamePoint;
		}
	}


	/// <summary>
	/// Runs only when something is dealt; with a distribution agency copies come off
	/// distributeLimit and no fee is charged here, otherwise DeliveryProcessM charges the delivery
	/// fee.
	/// </summary>
	public void DeliveryProcess(Book b)
	{
		//미리 계산해놓고, 배송처리는 아랫부분에서 한꺼번에

		if (b.dealedAmount != 0)
		{
			if (myPub.useDistributeAgency)
			{
				DeliveryProcessA(b);
			}
			else
			{
				DeliveryProcessM(b);
			}
		}
	}

	public void DeliveryProcessA(Book b)
	{
		MsgWindow.SystemMsg(b.Name + " 의 주문을 배송완료했습니다.(배본대행)", msgType.news);
		myPub.distributeLimit -= b.dealedAmount;
		b.orderDealed = true;
		booknames.Add(b.Name);
	}

	/// <summary>
	/// The fee is deliveryFee for each started batch of 50 copies, plus autoDealCostPerBook for
	/// automatic copies counted while totalAdminCur is 0, minus the costReduction percent. Example:
	/// 120 copies make 2 full batches plus 1 partial, so 3 times deliveryFee; a 3000 total with 20
	/// percent reduction becomes 2400.
	/// </summary>
	public void DeliveryProcessM(Book b)
	{
		if (b.autoDealOrder)
		{
			if (Instance().myPub.totalAdminCur == 0)
				b.autoAmtForCost += b.dealedAmount;
		}

		int deliTemp = GameManager.Instance().deliveryFee * (b.dealedAmount / 50);
		if (b.dealedAmount % 50 != 0)
		{
			deliTemp += GameManager.Instance().deliveryFee;
		}


		if (b.autoAmtForCost != 0)
		{
			deliTemp += b.autoAmtForCost * GameManager.Instance().autoDealCostPerBook;
			Debug.Log("auto amount for cost is " + b.autoAmtForCost);
		}

		if (myPub.costReduction != 0)
		{
			deliTemp -= (deliTemp * myPub.costReduction) / 100;
			MsgWindow.SystemMsg(gmstr[0], msgType.events);
		}

		myPub.deliveryCostDaily += deliTemp;
		myPub.deliveryCostTotal += deliTemp;
		myPub.cash -= deliTemp;

		totalDeliveryFee += deliTemp;

		b.autoAmtForCost = 0;
		booknames.Add(b.Name);
	}

	/// <summary>
	/// Sells only when stock covers dealedAmount and the order was dealt by hand or is automatic.
	/// Income is copies times price times supplyRatio percent, raised by incomeMultiply percent: 10
	/// copies at 15000 with ratio 60 give 90000, and 10 percent more gives 99000.
	/// </summary>
	public void DealOrder(Book b)
	{
		if (b.dealedAmount != 0)
		{
			if (b.publisherStock >= b.dealedAmount)
			{
				if (b.orderDealed || b.autoDealOrder)
				{
					b.publisherStock -= b.dealedAmount;
					b.salesVolDailyPub = b.dealedAmount;
					b.salesVolPubMonth += b.dealedAmount;
					b.salesVolPub += b.dealedAmount; //총출고권수
					b.salesVolForRoyalty += b.dealedAmount; //for 작가인세
					long salesPub = (long)((long)b.dealedAmount * b.price * (b.supplyRatio * 0.01));
					b.profitPub += salesPub; //총판매액

					b.DailySales[TimeManager.Instance().gameDayRecord] = b.dealedAmount; // -원본 판매량 그래프용 

					LinkToAuthor(b);

					b.reorderNow = false;

					//book sale process
					myPub.bookStock -= b.dealedAmount;
					myPub.bookSaleUntilNow += b.dealedAmount;
					myPub.bookSaleVolDay += b.dealedAmount;

					long bookSaleMoney = salesPub + myPub.incomeMultiply * salesPub / 100;
					myPub.bookSaleMoneyDay += bookSaleMoney;
					b.storeStock += b.dealedAmount;
					myPub.cash += bookSaleMoney;
					myPub.bookSaleMoneyUntilNow += bookSaleMoney;

					//reward money
					if (myPub.incomeMultiply > 0)
					{
						MsgWindow.SystemMsg(gmstr[1], msgType.events);
					}

					//days order total
					totalDailyOrder += b.dealedAmount;
					totalDailyRecMoney += bookSaleMoney;
					//reducing recent order

					// The delivered copies leave pubRecOrder; orders taken since the delivery stay
					// pending. A partial auto delivery has already taken its copies off.
					if (!(b.autoDealOrder && b.partDelivered))
					{
						b.pubRecOrder -= b.dealedAmount;
					}
					if (b.partDelDayCheck)
					{
						if (b.publisherStock > 0)
							b.partDelDayCheck = false;
					}
				}

			}

			// A partial automatic delivery, or a dealt amount that was neither dealt by hand nor
			// automatic, leaves the order late and feeds DelayOrder.
			if (b.partDelivered || (!b.orderDealed && !b.autoDealOrder))
			{
				b.DailySales[TimeManager.Instance().gameDayRecord] = b.dealedAmount; // -원본 판매량 그래프용 
				b.delayed = true;
				DelayOrder(b);
			}

			// Cleared so the same amount is not sold again on the next day.
			b.dealedAmount = 0;

			if (b.delayed && b.pubRecOrder == 0)
			{
				b.delayed = false;
				b.delayedDay = 0;
				Debug.Log(b.Name + " 's delayed become false");
			}
		}
		else
		{
			// Nothing dealt today: zero goes into the sales graph, and any pending order counts as
			// another late day.
			b.DailySales[TimeManager.Instance().gameDayRecord] = 0;
			b.salesVolDailyPub = 0;
			if (b.pubRecOrder != 0)
			{
				b.delayed = true;
				DelayOrder(b);
			}
		}//-deal if
	}

	/// <summary>
	/// Adds the copies to every author whose name equals the book's authorStr.
	/// </summary>
	public void LinkToAuthor(Book b)
	{
		foreach (Author eachA in bm.authors)
		{
			if (b.authorStr == eachA.Name)
			{
				eachA.bookSales += b.dealedAmount;
			}
		}
	}


	/// <summary>
	/// Each call loses 1 + r fame, where r is pending copies over 1000, capped at 5 percent of
	/// current fame. From day 3 it loses that again and one ads record, and on reaching dayToCompen
	/// it loses 1 + 3r more, pays Compensation and clears the delay. Example: Fame 20 caps r at 1,
	/// so a normal day costs 2. Fame never goes below 0.
	/// </summary>
	public void DelayOrder(Book b)
	{
		b.delayedDay++;
		float r = (b.pubRecOrder / 1000);
		if (r > myPub.Fame * 0.05f)
		{
			r = myPub.Fame * 0.05f;
		}
		myPub.Fame -= 1 + (int)(1 * r);

		if (b.delayedDay >= 3)
		{
			if (b.adsIndex > 0)//광고기록이 있는경우 1일 지날때마다 광고 기록 차감
			{
				b.adsIndex--;
			}
			myPub.Fame -= 1 + (int)(1 * r);//지연 3일째부터 추가 감점
		}

		if (b.delayedDay >= GameManager.Instance().dayToCompen)
		{
			myPub.Fame -= 1 + (int)(3 * r);

			Compensation(b);
			b.delayedDay = 0;
			b.delayed = false;
		}
		if (myPub.Fame < 0)//팬수는 마이너스가 될 수 없음
		{
			myPub.Fame = 0;
		}

		Debug.Log("Delayorder called : " + b.Name);
	}

	/// <summary>
	/// Gives every book still marked delayed another late day.
	/// </summary>
	public void DelayCheck()
	{
		foreach (Book eachBook in myPub.bookList)
		{
			if (eachBook.delayed)
			{
				DelayOrder(eachBook);
			}
		}
	}

	/// <summary>
	/// The penalty is 10 percent of price times pending copies, reduced by costReduction percent,
	/// then the pending order is dropped. Example: 200 copies at 10000 cost 200000.
	/// </summary>
	public void Compensation(Book b)
	{
		long fee = (long)((long)b.pubRecOrder * b.price * 0.1f);
		if (myPub.costReduction != 0)
		{
			fee -= (long)(fee * myPub.costReduction / 100f);
			MsgWindow.SystemMsg(gmstr[0], msgType.events);
		}

		myPub.cash -= fee;

		if (GameManager.Instance().lang == Language.Korean)
		{
			MsgWindow.SystemMsg(b.Name + " 의 주문이 " + GameManager.Instance().dayToCompen + "일 이상 연기되어서 주문이 전량 취소되었고, 손해배상금으로 " + GameManager.Instance().ReturnSimpleStr(fee) + "원 만큼 지불했습니다.", msgType.news);
		}
		else if (GameManager.Instance().lang == Language.English)
		{
			MsgWindow.SystemMsg(b.Name + "'s order was delayed more than " + GameManager.Instance().dayToCompen + "days, so the order was canceled, and "
				+ GameManager.Instance().ReturnSimpleStr(fee) + " was paid in compensation.", msgType.news);
		}

		b.pubRecOrder = 0;
	}
}
