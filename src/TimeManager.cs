/*
 * Runs the game clock and the daily, weekly and monthly bookkeeping of the player's publisher.
 * Some other script calls UpdateTime every frame. It turns real time into game hours, and at hour
 * 24 PassDay runs CheckDaily, which drives everything else. CheckDaily moves authors and print
 * runs forward, recomputes stock and each book's ad index, and handles strategy cards, loans,
 * sales tallies, fame and autosave. It calls CheckMonthly when gameDay is 30 and CheckWeekly every
 * seventh gameDayRecord. CheckMonthly records sales, settles royalties book by book and pays the
 * storage, staff and office costs. Most shared state lives on the cached Publisher pub. Messages
 * come from the static gmstr array, which SetLang fills.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.UI;
using System;
using Polenter.Serialization;

public class TimeManager : MonoBehaviour
{
    /// <summary>
    /// Singleton slot. It is set by the first Awake; Instance() creates a new GameObject when it is
    /// still empty.
    /// </summary>
    private static TimeManager instance;

    public Date todayDate;
    public string todayDateStr;
    public string todayDateStrKor;

    /// <summary>
    /// Counts only the real seconds that pass while the clock is running, so paused time is left
    /// out.
    /// </summary>
    public float curTime;//현재시간

    /// <summary>
    /// Speed-scaled time since the last game hour. It is cleared on every hour tick and in PassDay.
    /// </summary>
    private float milestone;

    public string weekday;
    /// <summary>
    /// The 24-hour clock (0–23) that picks the background and decides day or night speed. PassDay
    /// sets it back to 0 when it reaches 24.
    /// </summary>
    public int gameHourForCalc=0;
    /// <summary>
    /// Display hour. It climbs with gameHourForCalc but drops by 12 in the afternoon, so 13:00
    /// shows as 1.
    /// </summary>
    public int gameHour=0;

    /// <summary>
    /// Day within the month, from 1 to 30. CheckMonthly sets it back to 1 instead of letting it
    /// pass 30.
    /// </summary>
    public int gameDay = 1;
    public int gameWeek = 1;
    public int gameMonth = 1;
    public int gameYear = 1;

    /// <summary>
    /// Running totals that are never reset here. gameDayRecord sets the timing of autosaves, weekly
    /// checks and royalties, and gameWeekRecord keys the weekly sales tables.
    /// </summary>
    public int gameDayRecord = 1;
    public int gameWeekRecord = 1;
    public int gameMonthRecord = 1;
    public int gameYearRecord = 1;

    private BookMarket bm;

    /// <summary>
    /// Whatever the inspector assigns here, Start replaces it with PublisherManager's myPub.
    /// </summary>
    [SerializeField]
    public Publisher pub;

    /// <summary>
    /// A game hour passes once milestone goes above this value.
    /// </summary>
    private int hourRate = 3;
    public float workTimeSpeed = 5f;
    public float nightTimeSpeed = 20f;

    public Image backImg;
    public Sprite[] backExams;
    public Sprite[] backExamsPC;

    /// <summary>
    /// Static, so every script reads the same flag. It is true while gameHourForCalc is from 0 to
    /// 12.
    /// </summary>
    public static bool gameMorningFlag = true;

    private GameManager gm;

    /// <summary>
    /// The six message fragments for each language, index for index. 0 is a print run stocked, 1 an
    /// ad ended, 2 a fame level up, 3 a card cost cut, 4 the clear check warning and 5 the end of
    /// the free version.
    /// </summary>
    string[] gmKor = { "부가 제작 완료되어 입고되었습니다.", "의 광고가 종료되었습니다.", "명성이 증가하여 새로 계약할 수 있는 책이 늘어났습니다.", "전략 카드의 효과로 비용이 감소했습니다.", "다음달에 게임클리어 조건을 만족했는지 판정합니다.", "무료버전은 여기까지입니다. 유료버전을 구매하시면 게임이 끝날때까지 진행할 수 있으며 게임의 모든 기능(속도조절, 전략카드,업적보상등)을 이용할 수 있습니다." };
    string[] gmEng = { "copies were produced and stocked.", "'s ad was terminated.", "Fame increased, so there are new books you can contract.", "Cost reduced due to effect of strategic card.", "Next month, it will be decided whether the game goal was reached.", "Free version gameplay ends here. With paid version, you can play until game ends and use all features.(Speed control, Strategic card, Achievements)" };
    string[] gmChi;

    /// <summary>
    /// Static, six slots, filled by SetLang. Every message below that uses gmstr reads whichever
    /// language was copied in last.
    /// </summary>
    static string[] gmstr = new string[6];

    /// <summary>
    /// True when the hour being counted is between 9 and 17. workHour counts the hours that ticked
    /// over while this was true.
    /// </summary>
    public bool NowWorkTime;
    public bool stopGame;

    public int workHour;

    int autmania;

    /// <summary>
    /// Per-book scratch values that CheckDaily works out again for each book before it changes that
    /// book's adsIndex.
    /// </summary>
    float adsBonus;
    float minusNum;

    bool checkMinus = false;

    /// <summary>
    /// Accumulator for CalculPubAverageIndex, cleared after each use. royalty keeps the amount
    /// CheckRoyalty last worked out, and PayRoyalty reads it from there.
    /// </summary>
    int total;
    int royalty;
    int periodRoyalty;

    /// <summary>
    /// When false, AutoSave does nothing. ASTurnOnOff sets it.
    /// </summary>
    private bool asTurn = true;

    public void ASTurnOnOff(bool b)
    {
        asTurn = b;
    }

    /// <summary>
    /// The first instance to wake becomes the singleton. Any later one destroys its whole
    /// GameObject, not just this component.
    /// </summary>
    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
        else if (instance != null && instance != this)
        {
            Destroy(this.gameObject);
        }
    }

    /// <summary>
    /// The week always starts on Monday. gmstr is filled here, so messages read before Start has
    /// run would find empty slots.
    /// </summary>
    void Start()
    {
        todayDate = Date.monday;
        todayDateStr = "Mon";

        bm = BookMarket.Instance();
        gm = GameManager.Instance();
        pub = PublisherManager.Instance().myPub;
        SetLang();
    }

    /// <summary>
    /// Copies the current language's array into the static gmstr. A language that the switch does
    /// not list leaves gmstr as it was, so call this again after the language changes.
    /// </summary>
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
        }
    }

    /// <summary>
    /// Four-image cycle. Index 1 covers hours 12–14, index 2 hours 17–20, index 3 hours 21–5, and
    /// index 0 covers the rest (6–11, 15 and 16).
    /// </summary>
    public void ChangeBack()
    {
        if (gameHourForCalc > 11 && gameHourForCalc <= 14)
        {
            backImg.sprite = backExams[1];
        }
        else if (gameHourForCalc >= 17 && gameHourForCalc <= 20)
        {
            backImg.sprite = backExams[2];
        }
        else if (gameHourForCalc >= 21 || gameHourForCalc < 6)
        {
            backImg.sprite = backExams[3];
        }
        else
        {
            backImg.sprite = backExams[0];
        }
    }

    public void ChangeBackPC()
    {
        // One image per hour, so backExamsPC needs 24 entries. UpdateTime calls this before the
        // hour ticks, so the index is always 0–23 here.
        backImg.sprite = backExamsPC[gameHourForCalc];
    }

    public static TimeManager Instance()
    {
        if (instance == null)
        {
            GameObject go = new GameObject("TimeManager");
            go.AddComponent<TimeManager>();
        }

        return instance;
    }

    /// <summary>
    /// Called from outside each frame, not from Update. Game time advances only while stopGame and
    /// SubWindow's pauseTime are false. One game hour passes when milestone goes past hourRate (3). At workTimeSpeed 5 that
    /// takes about 0.6 real seconds; at nightTimeSpeed 20 it takes about 0.15 seconds.
    /// </summary>
    public void UpdateTime()
    {
        if (!stopGame && !SubWindow.Instance().pauseTime)
        {
            curTime += Time.deltaTime;

            if (GameManager.Instance().steamVersion)
            {
                ChangeBackPC();
            }
            else
            {
                ChangeBack();
            }

            // Night (18:00 to 8:59) runs at nightTimeSpeed and work hours at workTimeSpeed.
            // NowWorkTime is set before the tick, so workHour counts the hour that just ended.
            if (gameHourForCalc >= 18 || gameHourForCalc < 9)
            {
                milestone += Time.deltaTime * nightTimeSpeed;
                NowWorkTime = false;
            }
            else
            {
                milestone += Time.deltaTime * workTimeSpeed;
                NowWorkTime = true;
            }

            if (milestone > hourRate)
            {
                if (NowWorkTime)
                {
                    workHour++;
                }
                // Any overshoot above hourRate is thrown away rather than carried into the next
                // hour.
                milestone = 0;
                gameHour++;
                gameHourForCalc++;

            }
           
            // The day rolls over within the same frame that the clock reaches 24, so ChangeBackPC
            // never sees 24.
            if (gameHourForCalc >= 24)
            {
                PassDay();
            }

            // Morning covers 0–12. From 13 on, gameHour drops by 12 once; for example, hour 15
            // shows as 3 until PassDay sets both back to 0.
            if (gameHourForCalc >= 0 && gameHourForCalc < 13)
            {
                gameMorningFlag = true;
            }
            else
            {
                if (gameHour >= 12)
                {
                    gameHour = gameHour - 12;
                    
                }

                gameMorningFlag = false;
            }
        }



    }

    public float GetCurTime()
    {
        return curTime;
    }

    /// <summary>
    /// Order matters. The hour is cleared first, then PublisherManager does its daily order check,
    /// then the day's bookkeeping runs, and only then does the weekday move on.
    /// </summary>
    public void PassDay()
    {
        milestone = 0;
        gameHourForCalc = 0;
        gameHour=0;

        PublisherManager.Instance().DailyOrderCheck();

        CheckDaily();
        DayReset();
        NextDate();
    }

    public void CheckCashMinus()
    {
    }

    public void CheckDaily()
    {
        CheckCashMinus();

        // writingDay counts up while an author is writing. The day it reaches writingTerm, it goes
        // back to 0 and the author is free again.
        foreach (Author auth in bm.authors)//작가의 집필기간 체크
        {
            if (auth.nowWriting && auth.writingDay < auth.writingTerm)
            {
                auth.writingDay++;
            }
            if (auth.writingDay == auth.writingTerm)
            {
                auth.writingDay = 0;
                auth.nowWriting = false;
            }

        }

        // Entries are flagged removed instead of being taken out of the list, so this foreach can
        // go on. Flagged entries are skipped on later days.
        foreach (producingB pb in bm.producingBooks)
        {
            if (!pb.removed)
            {
                if (pb.day > 0)
                {
                    pb.day--;
                }
                else
                {
                    // howmany 0 marks a first printing: the book is set up and joins the
                    // catalogue. Any other value is a reprint of that many copies added to
                    // existing stock.
                    if (pb.howmany == 0)
                    {
                        // Opening order is mania plus 40% of Fame, cut to an int. For example,
                        // mania 50 and Fame 100 give 50 + 40 = 90.
                        pb.book.startOrder = (int)((PublisherManager.Instance().myPub.mania * 1f) + (PublisherManager.Instance().myPub.Fame * 0.4f));
                        BookMarket.Instance().BookSetting(pb.book);
                        // A price of 0 means none was chosen, so the book falls back to its
                        // averagePrice after BookSetting.
                        if (pb.book.price == 0)
                        {
                            pb.book.price = pb.book.averagePrice;
                        }
                        pb.book.supplyRatio = pub.shareRatio;
                        pb.book.orderStage = 1;
                        pb.book.printing = false;

                        PublisherManager.Instance().myPub.bookList.Add(pb.book);

                        PublisherManager.Instance().myPub.bookNum++;
                        // Each new title adds 5 Fame. It also changes the catalogue, so the
                        // average index is worked out again.
                        PublisherManager.Instance().myPub.Fame += 5;

                        CalculPubAverageIndex();

                        if (GameManager.Instance().lang == Language.Korean)
                        {

                            MsgWindow.SystemMsg(pb.book.Name + ", " + pb.book.publisherStock + "부가 제작 완료되어 입고되었습니다.\n" + "책 가격은 " + pb.book.price + "원으로, 서점으로의 공급율은 " + pub.shareRatio + "%로 설정되었습니다.", msgType.events);
                        }
                        else if (GameManager.Instance().lang == Language.English)
                        {
                            MsgWindow.SystemMsg(pb.book.Name + ", " + pb.book.publisherStock + " copies was produced and stocked, the price is set to $" + pb.book.price / gm.dollarRate + ", and supply ratio to bookstore set to " + pub.shareRatio + "%", msgType.events);
                        }

                    }
                    else
                    {

                        // A reprint only adds stock and clears the printing flags. The book is not
                        // added to bookList again.
                        pb.book.publisherStock += pb.howmany;
                        pb.book.printing = false;
                        if (pb.book.partDelDayCheck)
                        {
                            pb.book.partDelDayCheck = false;
                        }
                        MsgWindow.SystemMsg(pb.book.Name + ", " + pb.howmany + gmstr[0], msgType.events);
                    }

                    pb.removed = true;
                }
            }
        }
        BookMakeLine.Instance().DayPass();
        
        // Stock and the price sum are rebuilt from zero each day over bookList, so they always
        // match the current catalogue.
        pub.bookStock = 0;
        int sum = 0;
        foreach (Book b in PublisherManager.Instance().myPub.bookList)
        {
            // Stage rises to 2 above stage2Point and to 3 above stage3Point. At or below
            // stage2Point the stage is left as it was.
            if (b.salesVol > b.stage2Point && b.salesVol <= b.stage3Point)
            {
                b.salesStage = 2;
            }
            else if (b.salesVol > b.stage3Point)
            {
                b.salesStage = 3;
            }
            pub.bookStock += b.publisherStock;
            sum += b.price;
            b.howManyDayPassed++;

            // Growth and decay per day. For example, mania 20, contentIndex 50, adsBoostRate 1 and
            // bookLevel 3 give a bonus of (0.2 + 0.5) × 1 × 2 = 1.4. The same book loses (950 ×
            // 0.01) + (7 × 0.1) = 10.2 on a decay day.
            adsBonus = (PublisherManager.Instance().myPub.mania * 0.01f + b.contentIndex * 0.01f) * bm.adsBoostRate * (1 + (b.bookLevel - 1) * 0.5f);
            minusNum = (1000 - b.contentIndex) * 0.01f + (10 - b.bookLevel) * 0.1f;

            // Stage 3 books decay toward minimumAds whatever their ad type, unless the type is
            // nochan.
            if (b.salesStage == 3 && b.adType != AdsType.nochan)
            {
                if (b.adsIndex > b.minimumAds)
                {
                    b.adsIndex -= minusNum;
                }
                if (b.adsIndex < b.minimumAds)
                {
                    b.adsIndex = b.minimumAds;
                }

            }
            else
            {
                switch (b.adType)
                {
                    case AdsType.inc:
                        // Below naturalAdsLimit the book gains an extra 0.1 a day. Above it, only
                        // the bonus is added, and only while the book is under maxAdsIndex.
                        if (b.adsIndex <= b.naturalAdsLimit)
                        {
                            b.adsIndex += 0.1f;
                            b.adsIndex += adsBonus;
                        }
                        else if (b.adsIndex < b.maxAdsIndex)
                        {
                            b.adsIndex += adsBonus;
                        }
                        break;

                    case AdsType.dec:
                        if (b.adsIndex > b.minimumAds)
                        {
                            b.adsIndex -= minusNum;
                            if (b.adsIndex < b.minimumAds)
                            {
                                b.adsIndex = b.minimumAds;
                            }
                        }

                        break;
                    // incdec grows in stage 1 and decays in stage 2. decinc below does the
                    // reverse. In either, a stage not handled leaves adsIndex unchanged.
                    case AdsType.incdec:
                        if (b.salesStage == 1)
                        {
                            if (b.adsIndex < b.maxAdsIndex)
                            {
                                b.adsIndex += adsBonus;
                            }

                        }
                        else if (b.salesStage == 2)
                        {
                            b.adsIndex -= minusNum;
                            if (b.adsIndex < b.minimumAds)
                            {
                                b.adsIndex = b.minimumAds;
                            }
                        }
                        break;
                    case AdsType.rand:
                        if (!b.advertised)
                        {
                            // Rerolled each day. The upper bound is maxAdsIndex / salesStage × 2;
                            // with maxAdsIndex 100 that is 200 at stage 1 and 100 at stage 2.
                            // While a paid ad runs, the value is kept so the ad's boost is not
                            // overwritten.
                            b.adsIndex = UnityEngine.Random.Range(b.minimumAds, b.maxAdsIndex / b.salesStage * 2);
                        }
                        break;
                    case AdsType.nochan:
                        if (!b.advertised)
                        {
                            b.adsIndex = b.nochanAds;
                        }
                        break;
                    case AdsType.decinc:
                        if (b.salesStage == 1)
                        {
                            b.adsIndex -= minusNum;
                            if (b.adsIndex < b.minimumAds)
                            {
                                b.adsIndex = b.minimumAds;
                            }
                        }
                        else if (b.salesStage == 2)
                        {
                            if (b.adsIndex < b.maxAdsIndex)
                            {
                                b.adsIndex += adsBonus;
                            }
                        }
                        break;
                }
            }
            // Final floor for every branch, so adsIndex never stays below minimumAds at this
            // point.
            if (b.adsIndex < b.minimumAds)
            {
                b.adsIndex = b.minimumAds;
            }

            // A paid ad counts down its days. On the last day its increaseAmt comes back off
            // adsIndex after the floor above, so the book can sit under minimumAds until
            // tomorrow's check.
            if (b.advertised)
            {
                b.adsDay--;
                if (b.adsDay == 0)
                {
                    b.adsIndex -= b.increaseAmt;
                    MsgWindow.SystemMsg(b.Name + gmstr[1], msgType.news);
                    PublisherManager.Instance().myPub.totalAdsCur--;
                    b.advertised = false;
                }
            }
        }
        if (pub.bookList.Count > 0)
        {
            // Integer average, guarded against an empty catalogue. For example, prices 12000 and
            // 15000 give 13500.
            pub.averageBookPrice = sum / pub.bookList.Count;
        }
        pub.storageCostMonthly = pub.storageCostPerBook * pub.bookStock;
        PublisherManager.Instance().CalculMonthlyCost();
        CheckStratCard();
        CheckLoan();

        CheckSales();
        CheckFame();

        CheckButton();

        // On day 30, CheckMonthly runs and sets gameDay to 1 instead of adding one, so gameDay
        // runs from 1 to 30.
        if (gameDay % 30 == 0)
        {
            CheckMonthly();
        }
        else
        {
            gameDay++;
        }

        gameDayRecord++;
        // Staff days build up daily and are paid as one bill in CheckMonthly. This line runs after
        // that call, so the day that closes a month is billed in the next one.
        pub.totalStaffWorkDayUnpaid += pub.totalStaffNum;

        // Both checks use gameDayRecord after it has been raised for the day.
        if (gameDayRecord % GameManager.Instance().autoSaveInterval == 0)
        {
            AutoSave();
        }

        if (gameDayRecord % 7 == 0)
        {
            CheckWeekly();
        }

        if(gameDay % 90 == 0)
        {
            CheckQuarter();
        }

        // Achievements and the clear condition are checked only after all of the day's updates.
        GameManager.Instance().CheckAchieve();
        GameManager.Instance().CheckClear();
    }

    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// Saves only while asTurn is on, and posts the translated "AutoSaved" notice.
    /// </summary>
    public void AutoSave()
    {
        if (asTurn)
        {
            SaveScript.Instance.Save();
            MsgWindow.SystemMsg(Localizatron.Instance.Translate("AutoSaved"), msgType.events);
        }
    }

    public UIStateToggleBtn soundBtn;
    /// <summary>
    /// Brings the toggle back in line when sound is on but the button still shows the SoundOff
    /// state.
    /// </summary>
    public void CheckButton()
    {
        if(SoundManager.curSoundOn == true && soundBtn.StateName == "SoundOff")
        {
            soundBtn.SetState(0);
        }
    }

    /// <summary>
    /// curFameLevel counts from 1 into bookReqFameInterval. With thresholds {100, 300, 600}, Fame
    /// 120 at level 1 gives a popup and level 2. Reaching 300 raises the level to 3, which equals
    /// Length and sets reachMax in the same call, so later checks show no popup.
    /// </summary>
    public void CheckFame()
    {
        if (GameManager.Instance().curFameLevel <= GameManager.Instance().bookReqFameInterval.Length)
        {
            if (pub.Fame >= GameManager.Instance().bookReqFameInterval[GameManager.Instance().curFameLevel - 1] && !reachMax)
            {
                SubWindow.Instance().PopupMsgFunc(gmstr[2]);
                SoundManager.Instance().Play(SoundManager.Instance().magicEffect, false);
                if (GameManager.Instance().curFameLevel < GameManager.Instance().bookReqFameInterval.Length)
                {
                    GameManager.Instance().curFameLevel++;
                }
            }
            if(GameManager.Instance().curFameLevel == GameManager.Instance().bookReqFameInterval.Length)
            {
                reachMax = true;
            }
        }
    }
    
    public bool reachMax;

    /// <summary>
    /// Builds a throwaway Book priced at 15000 and runs it through CheckRoyalty. On payment days
    /// this still pays and books the amount against pub.
    /// </summary>
    public void royaltyTest(int salesvol, int salesrec, int salesvolforroyal)
    {
        Book testBook = new Book();

        testBook.salesVol = salesvol;
        testBook.salesVolRoyRec = salesrec;
        testBook.salesVolForRoyalty = salesvolforroyal;
        testBook.price = 15000;

        CheckRoyalty(testBook);
    }
    /// <summary>
    /// From a fresh start, CheckMonthly calls this with gameDayRecord at 30, 60, 90 and so on. A
    /// notice goes out at 60, 150, ... and a payment at 90, 180, ...; other days do nothing.
    /// </summary>
    public void CheckRoyalty(Book b)
    {
        if (gameDayRecord % 90 == 0 || (gameDayRecord + 30) % 90 == 0)
        {
            royalty = 0;

            // Bands are chosen by lifetime salesVol, but the split points come from
            // salesVolRoyRec, the total already charged in earlier periods. salesVolForRoyalty is
            // the count sold since the last payment.
            if (b.salesVol > 0 && b.salesVol <= 5000)
            {
                royalty = (int)(b.salesVolForRoyalty * b.price * 0.06f);
            }
            else if (b.salesVol > 5000 && b.salesVol <= 10000)
            {
                if (b.salesVolRoyRec > 5000 && b.salesVolRoyRec <= 10000)
                {
                    royalty = (int)(b.salesVolForRoyalty * b.price * 0.07f);
                }
                else if (b.salesVolRoyRec <= 5000)
                {
                    // Worked split with price 15000, 4000 copies already charged and 2000 new:
                    // 1000 × 15000 × 0.06 = 900000 plus 1000 × 15000 × 0.07 = 1050000, giving
                    // 1950000.
                    royalty = (int)((5000 - b.salesVolRoyRec) * b.price * 0.06f) + (int)((b.salesVolForRoyalty - (5000 - b.salesVolRoyRec)) * b.price * 0.07f);
                }
            }
            else if (b.salesVol > 10000)
            {
                if (b.salesVolRoyRec > 5000 && b.salesVolRoyRec <= 10000)
                {
                    royalty = (int)((10000 - b.salesVolRoyRec) * b.price * 0.07f) + (int)((b.salesVolForRoyalty - (10000 - b.salesVolRoyRec)) * b.price * 0.08f);
                }
                else if (b.salesVolRoyRec <= 5000)
                {
                    // Three bands at once. With price 10000, 3000 charged and 9000 new, the result
                    // is 2000 × 0.06 + 5000 × 0.07 + 2000 × 0.08 copies × 10000, which is 1200000
                    // + 3500000 + 1600000 = 6300000.
                    royalty = (int)((5000 - b.salesVolRoyRec) * b.price * 0.06f) + (int)(5000 * b.price * 0.07f) + (int)((b.salesVolForRoyalty + b.salesVolRoyRec - 10000) * b.price * 0.08f);
                }
                else if (b.salesVolRoyRec > 10000)
                {
                    royalty = (int)(b.salesVolForRoyalty * b.price * 0.08f);
                }
            }

            Debug.Log(b.Name + "'s Royalty is, " + royalty);

            // Only the 90-day mark pays, and only when the amount is positive. PayRoyalty reads
            // the amount from the royalty field, not from a parameter.
            if (royalty > 0 && gameDayRecord % 90 == 0)
            {
                PayRoyalty(b);
            }

            // The payment day moves the quarter's count into the recorded total, so the payment
            // covers the noticed months as well as the last one.
            if (gameDayRecord % 90 == 0)
            {
                b.salesVolRoyRec += b.salesVolForRoyalty;
                b.salesVolForRoyalty = 0;
                // Added to the lifetime royalty total even when the whole amount was met from the
                // advance.
                pub.royaltyTotal += royalty;
            }

            // The notice builds up across every book in CheckMonthly's loop. Each book adds its
            // royalty and takes off its remaining advance, and a message with the running total is
            // posted for each book.
            if ((gameDayRecord + 30) % 90 == 0)
            {
                pub.royaltyNotice += royalty;
                pub.royaltyNotice -= b.contractFeeRemaining;

                if (GameManager.Instance().lang == Language.Korean)
                {

                    MsgWindow.SystemMsg("현재까지 모든 도서의 지불해야할 로열티 금액은 " + GameManager.Instance().ReturnSimpleStr(pub.royaltyNotice) + "원 입니다. 다음달에 이 비용에서 한달치의 비용을 더한 금액을 지불해야 합니다.", msgType.news);
                }
                else if (GameManager.Instance().lang == Language.English)
                {
                    MsgWindow.SystemMsg("The total royalty payment until now is " + GameManager.Instance().ReturnSimpleStr(pub.royaltyNotice) + ".Next month, you will pay one month's royalty more to this amount.", msgType.news);
                }
            }
        }
    }

    /// <summary>
    /// The remaining advance absorbs the royalty first. For example, royalty 1950000 with 500000
    /// advance left costs 1450000 in cash and clears the advance. With 3000000 left, nothing is
    /// paid and 1050000 of advance remains.
    /// </summary>
    public void PayRoyalty(Book b)
    {
        if (b.contractFeeRemaining != 0)
        {

            if (royalty > b.contractFeeRemaining)
            {
                periodRoyalty = royalty - b.contractFeeRemaining;
                b.contractFeeRemaining = 0;
                pub.cash -= periodRoyalty;

                if (GameManager.Instance().lang == Language.Korean)
                {

                    MsgWindow.SystemMsg(b.Name + " 도서의 이번 분기의 로열티로 " + GameManager.Instance().ReturnSimpleStr(periodRoyalty) + "(지불해야할 금액에서 선인세만큼 차감한 금액)원을 지불했습니다.", msgType.accounting);
                }
                else if (GameManager.Instance().lang == Language.English)
                {
                    MsgWindow.SystemMsg(GameManager.Instance().ReturnSimpleStr(periodRoyalty) + "(Due amount minus contract fee paid in advance) was paid to " + b.Name + " as royalty for this quarter.", msgType.accounting);
                }
            }
            else
            {
                b.contractFeeRemaining -= royalty;


                if (GameManager.Instance().lang == Language.Korean)
                {

                    MsgWindow.SystemMsg(b.Name + " 도서의 이번 분기의 로열티는 " + GameManager.Instance().ReturnSimpleStr(royalty) + " 원이며, 선인세로 미리 지불한 금액에서 차감합니다, 남은 선인세 금액은 " + GameManager.Instance().ReturnSimpleStr(b.contractFeeRemaining) + "원 입니다.", msgType.accounting);
                }
                else if (GameManager.Instance().lang == Language.English)
                {
                    MsgWindow.SystemMsg(b.Name + "'s royalty for this quarter is " + GameManager.Instance().ReturnSimpleStr(royalty) + ", The remaining royalty fee after deducting the contracted fee paid in advance is " + GameManager.Instance().ReturnSimpleStr(b.contractFeeRemaining), msgType.accounting);
                }
            }
        }
        else
        {
            pub.cash -= royalty;

            if (GameManager.Instance().lang == Language.Korean)
            {

                MsgWindow.SystemMsg(b.Name + " 도서의 이번 분기의 로열티로 " + GameManager.Instance().ReturnSimpleStr(royalty) + "원만큼 지불했습니다.", msgType.accounting);
            }
            else if (GameManager.Instance().lang == Language.English)
            {
                MsgWindow.SystemMsg(GameManager.Instance().ReturnSimpleStr(royalty) + " was paid out to " + b.Name + " as royalty for this quarter.", msgType.accounting);
            }
        }

        // Cleared after each book that is paid, so notices built up before the payment day start
        // again from zero.
        pub.royaltyNotice = 0;
    }

    public void CheckLoan()
    {
        if (pub.loanList.Count > 0)
        {
            // Iterates over a copy, so the Remove below does not break the enumeration.
            foreach (Loan l in pub.loanList.ToList())
            {
                // Loans whose cool-down has ended, and null entries, go to the else branch. There
                // the matching fundBool slot is cleared and the loan is dropped from the list.
                if (l != null && !l.reusable)
                {
                    // One repayment every 30 days. remainingMonth keeps going below 0 after payoff
                    // to count the cool-down, until it reaches -recoveryMonth. A loan repaid early
                    // (refunded) pays nothing more while its months run out.
                    l.dayCheck--;
                    if (l.dayCheck == 0)
                    {
                        l.dayCheck = 30;
                        l.remainingMonth--;

                        // For example, with totalMonth 12, months 11 to 1 each cost monthPay.
                        // Month 0 is the last payment and sets refunded. With recoveryMonth 3, the
                        // loan becomes reusable at −3 and is removed the next day.
                        if (l.remainingMonth > 0 && !l.refunded)
                        {
                            pub.cash -= l.monthPay;
                            // Outstanding principal falls by an equal share, lentAmount /
                            // totalMonth, each month.
                            l.remainingMoney -= (l.lentAmount / l.totalMonth);

                            if (l.number == 4 && l.remainingMonth == 11)
                            {
                                if (GameManager.Instance().lang == Language.Korean)
                                {

                                    MsgWindow.SystemMsg(l.KorName + " 의 대출상환금으로 " + GameManager.Instance().ReturnSimpleStr(l.monthPay - (l.lentAmount * 0.05f)) + "원을 지급합니다. 만기까지 " + l.remainingMonth + "개월 남았습니다.", msgType.accounting);
                                }
                                else if (GameManager.Instance().lang == Language.English)
                                {
                                    MsgWindow.SystemMsg(GameManager.Instance().ReturnSimpleStr(l.monthPay - (l.lentAmount * 0.05f)) + " was paid out for repayment of " + l.Name + " loan. " + l.remainingMonth + " months remaining until loan expiration.", msgType.accounting);
                                }
                            }
                            else
                            {
                                if (GameManager.Instance().lang == Language.Korean)
                                {

                                    MsgWindow.SystemMsg(l.KorName + " 의 대출상환금으로 " + GameManager.Instance().ReturnSimpleStr(l.monthPay) + "원을 지급합니다. 만기까지 " + l.remainingMonth + "개월 남았습니다.", msgType.accounting);
                                }
                                else if (GameManager.Instance().lang == Language.English)
                                {
                                    MsgWindow.SystemMsg(GameManager.Instance().ReturnSimpleStr(l.monthPay) + " was paid out for repayment of " + l.Name + " loan. " + l.remainingMonth + " months remaining until loan expiration.", msgType.accounting);
                                }
                            }

                        }
                        else if (l.remainingMonth == 0 && !l.refunded)
                        {
                            pub.cash -= l.monthPay;
                            l.remainingMoney -= (l.lentAmount / l.totalMonth);

                            if (GameManager.Instance().lang == Language.Korean)
                            {

                                MsgWindow.SystemMsg(l.KorName + " 의 대출을 상환완료 했습니다.", msgType.accounting);
                            }
                            else if (GameManager.Instance().lang == Language.English)
                            {
                                MsgWindow.SystemMsg("Loan from " + l.Name + " was repaid completely.", msgType.accounting);
                            }

                            l.refunded = true;
                        }

                        else if (l.remainingMonth == -l.recoveryMonth)
                        {
                            if (GameManager.Instance().lang == Language.Korean)
                            {

                                MsgWindow.SystemMsg(l.KorName + " 의 대출의 회복기간이 끝나서 다시 대출할 수 있습니다.", msgType.accounting);
                            }
                            else if (GameManager.Instance().lang == Language.English)
                            {
                                MsgWindow.SystemMsg("Lending from " + l.Name + " become available again.", msgType.accounting);
                            }
                            l.reusable = true;
                        }
                    }
                }
                else
                {
                    SubWindow2.Instance().fundBool[l.number - 1] = false;
                    pub.loanList.Remove(l);
                    Debug.Log(l.Name + " removed from loanList");
                }
            }

        }
    }

    public void CheckStratCard()
    {
        // Cooldown and effect count down together once a card is used. When the effect runs out
        // its changes are undone, and curEffectTime is refilled ready for the next use.
        foreach (StratCard sc in pub.strCard)
        {
            if (sc.used)
            {
                sc.curCoolTime--;
                if (sc.curEffectTime > 0 && !sc.effectEnd)
                {
                    sc.curEffectTime--;
                    if (sc.curEffectTime == 0)
                    {
                        sc.effectEnd = true;
                        ResetCard(sc.num);
                        sc.curEffectTime = sc.effectTime;
                        if (GameManager.Instance().lang == Language.Korean)
                        {

                            MsgWindow.SystemMsg("전략카드 (" + sc.korName + ")의 효과가 끝났습니다.", msgType.news);
                        }
                        else if (GameManager.Instance().lang == Language.English)
                        {
                            MsgWindow.SystemMsg("Effect of (" + sc.Name + ") strategic card has ended.", msgType.news);
                        }
                    }
                }
                // When the cooldown reaches 0 the card is usable again, and both effectEnd and
                // curCoolTime are reset.
                if (sc.curCoolTime == 0)
                {
                    sc.effectEnd = false;
                    sc.used = false;
                    sc.curCoolTime = sc.coolTime;
                    if (GameManager.Instance().lang == Language.Korean)
                    {

                        MsgWindow.SystemMsg("전략카드 (" + sc.korName + ")를 다시 사용할 수 있습니다.", msgType.news);
                    }
                    else if (GameManager.Instance().lang == Language.English)
                    {
                        MsgWindow.SystemMsg("(" + sc.Name + ") strategic card become reusable.", msgType.news);
                    }

                }
            }

        }
    }

    public void CheckQuarter()
    {

    }

    /// <summary>
    /// Undoes a card's effect by its index. Cards 0 and 6 take back the amounts each book recorded.
    /// Card 1 puts staff capacity back to base. Cards 5 and 7 take off their effectAmount. Cards 2,
    /// 3 and 4 have nothing to undo here.
    /// </summary>
    void ResetCard(int number)
    {
        switch (number)
        {
            case 0:
                foreach (Book b in pub.bookList)
                {
                    b.totalIndex -= b.totIndexIncByCard;
                    b.totIndexIncByCard = 0;
                }
                break;
            case 1:
                pub.totalEditorCur = pub.editStaffNum;
                pub.totalDesignCur = pub.designStaffNum;
                pub.totalAdminCur = pub.adminStaffNum * 5;
                pub.totalSalesCur = pub.salesStaffNum;                
                break;
            case 2:
                break;
            case 3:
                break;
            case 4:
                break;
            case 5:
                pub.incomeMultiply -= (int)pub.strCard[5].effectAmount;
                break;
            case 6:
                foreach (Book b in pub.bookList)
                {
                    b.adsIndex -= b.adsIndexIncByCard;
                    b.adsIndexIncByCard = 0;
                }
                break;
            case 7:
                pub.costReduction -= (int)pub.strCard[7].effectAmount;
                break;
        }    
    }  

    /// <summary>
    /// Integer mean of totalIndex over the catalogue. For example, 70, 80 and 95 give 245 / 3 = 81.
    /// total is set back to 0 afterwards so the next call starts clean.
    /// </summary>
    public void CalculPubAverageIndex()
    {
        if (PublisherManager.Instance().myPub.bookList.Count > 0)
        {
            foreach (Book b in PublisherManager.Instance().myPub.bookList)
            {
                total += b.totalIndex;
            }
            PublisherManager.Instance().myPub.averageBookIndex = total / PublisherManager.Instance().myPub.bookList.Count;
        }
        total = 0;
    }

    public void DayReset()
    {
    }

    /// <summary>
    /// Rolls the day's totals into the month's and zeroes the day's, ready for the next day.
    /// </summary>
    public void CheckSales()
    {
        pub.bookSaleVolMonth += pub.bookSaleVolDay;
        pub.bookSaleVolDay = 0;

        pub.bookSaleMoneyMonth += pub.bookSaleMoneyDay;
        pub.bookSaleMoneyDay = 0;
    }

    /// <summary>
    /// Week w covers record days 7w−6 to 7w; week 3, for example, is days 15–21. Days with no entry
    /// are first given a 0 so that the sums below find every key.
    /// </summary>
    public void CheckWeekly()
    {
        if (pub.bookList.Count > 0)
        {
            foreach (Book b in pub.bookList)
            {
                if (!b.DailySalesBS.ContainsKey(gameWeekRecord * 7 - 6))
                {
                    b.DailySalesBS[gameWeekRecord * 7 - 6] = 0;
                }

                if (!b.DailySalesBS.ContainsKey(gameWeekRecord * 7 - 5))
                {
                    b.DailySalesBS[gameWeekRecord * 7 - 5] = 0;
                }

                if (!b.DailySalesBS.ContainsKey(gameWeekRecord * 7 - 4))
                {
                    b.DailySalesBS[gameWeekRecord * 7 - 4] = 0;
                }

                if (!b.DailySalesBS.ContainsKey(gameWeekRecord * 7 - 3))
                {
                    b.DailySalesBS[gameWeekRecord * 7 - 3] = 0;
                }

                if (!b.DailySalesBS.ContainsKey(gameWeekRecord * 7 - 2))
                {
                    b.DailySalesBS[gameWeekRecord * 7 - 2] = 0;
                }

                if (!b.DailySalesBS.ContainsKey(gameWeekRecord * 7 - 1))
                {
                    b.DailySalesBS[gameWeekRecord * 7 - 1] = 0;
                }

                if (!b.DailySalesBS.ContainsKey(gameWeekRecord * 7))
                {
                    b.DailySalesBS[gameWeekRecord * 7] = 0;
                }

                if (!b.DailySales.ContainsKey(gameWeekRecord * 7 - 6))
                {
                    b.DailySales[gameWeekRecord * 7 - 6] = 0;
                }

                if (!b.DailySales.ContainsKey(gameWeekRecord * 7 - 5))
                {
                    b.DailySales[gameWeekRecord * 7 - 5] = 0;
                }

                if (!b.DailySales.ContainsKey(gameWeekRecord * 7 - 4))
                {
                    b.DailySales[gameWeekRecord * 7 - 4] = 0;
                }

                if (!b.DailySales.ContainsKey(gameWeekRecord * 7 - 3))
                {
                    b.DailySales[gameWeekRecord * 7 - 3] = 0;
                }

                if (!b.DailySales.ContainsKey(gameWeekRecord * 7 - 2))
                {
                    b.DailySales[gameWeekRecord * 7 - 2] = 0;
                }

                if (!b.DailySales.ContainsKey(gameWeekRecord * 7 - 1))
                {
                    b.DailySales[gameWeekRecord * 7 - 1] = 0;
                }

                if (!b.DailySales.ContainsKey(gameWeekRecord * 7))
                {
                    b.DailySales[gameWeekRecord * 7] = 0;
                }

                // Two parallel weekly series are built from the two daily tables, and both are
                // keyed by gameWeekRecord.
                b.WeeklySalesBS[gameWeekRecord] = b.DailySalesBS[gameWeekRecord * 7 - 6]
                    + b.DailySalesBS[gameWeekRecord * 7 - 5]
                    + b.DailySalesBS[gameWeekRecord * 7 - 4]
                    + b.DailySalesBS[gameWeekRecord * 7 - 3]
                    + b.DailySalesBS[gameWeekRecord * 7 - 2]
                    + b.DailySalesBS[gameWeekRecord * 7 - 1]
                    + b.DailySalesBS[gameWeekRecord * 7];
                Debug.Log(b.Name + "'s weekly sales is " + b.WeeklySalesBS[gameWeekRecord]);

                b.WeeklySales[gameWeekRecord] = b.DailySales[gameWeekRecord * 7 - 6]
                    + b.DailySales[gameWeekRecord * 7 - 5]
                    + b.DailySales[gameWeekRecord * 7 - 4]
                    + b.DailySales[gameWeekRecord * 7 - 3]
                    + b.DailySales[gameWeekRecord * 7 - 2]
                    + b.DailySales[gameWeekRecord * 7 - 1]
                    + b.DailySales[gameWeekRecord * 7];

            }
        }


        // Both week counters advance only after the sums, so the tables above use the week just
        // finished.
        gameWeek++;
        gameWeekRecord++;

        Debug.Log("game week is " + gameWeekRecord);
    }

    public void CheckMonthly()
    {
        // Staff capacity goes back to base each month unless card 1's effect is still running.
        if (!pub.strCard[1].used || pub.strCard[1].effectEnd)
        {
            ResetStaff();
        }



        // 일정 금액만큼 비용 지출        
        //월별 판매조회
        if (pub.usedBookDisposal)
        {
            pub.usedBookDisposal = false;
        }

        // Add requires gameMonth to be new in these tables. The per-book tables below use the
        // indexer and overwrite instead.
        pub.MonthlySalesVol.Add(gameMonth, pub.bookSaleVolMonth);
        pub.MonthlySalesVolMoney.Add(gameMonth, pub.bookSaleMoneyMonth);

        if (pub.bookSaleVolMonth > pub.highBookSaleMonth)
        {
            pub.highBookSaleMonth = pub.bookSaleVolMonth;
        }
        
        pub.bookSaleVolMonth = 0;
        pub.bookSaleMoneyMonth = 0;


        foreach (Book b in pub.bookList)
        {
            b.MonthlySales[gameMonth] = b.salesVolPubMonth;
            if(b.salesVolPubMonth > b.highSalesVolMonth)
            {
                b.highSalesVolMonth = b.salesVolPubMonth;
            }
            b.salesVolPubMonth = 0;

            b.MonthlySalesBS[gameMonth] = b.salesVolBSMonth;
            b.salesVolBSMonth = 0;
            
            // Royalties are settled after the month's per-book figures have been saved and reset.
            CheckRoyalty(b);
        }


        // Uses the bookStock that CheckDaily worked out earlier the same day.
        int ccost = pub.storageCostPerBook * pub.bookStock;

        if (pub.costReduction != 0)
        {
            // costReduction is a whole-number percentage worked out in integer maths. For example,
            // 120000 at 15% becomes 120000 − 18000 = 102000. The same cut applies to the staff and
            // office bills below, with one notice each.
            ccost = ccost - ((ccost * pub.costReduction) / 100);
            MsgWindow.SystemMsg(gmstr[3], msgType.events);
        }
        pub.cash -= ccost;

        pub.storageCostTotal += ccost;

        if (GameManager.Instance().lang == Language.Korean)
        {
            MsgWindow.SystemMsg("책 보관창고비로 " + ccost + "원을 지불했습니다.(권당" + pub.storageCostPerBook + "원)", msgType.etc);
        }
        else if (GameManager.Instance().lang == Language.English)
        {
            MsgWindow.SystemMsg("$" + ccost / gm.dollarRate + " was paid out for book storage.(Per 1 book, $" + pub.storageCostPerBook / gm.dollarRate + ")", msgType.etc);
        }

        
        if(pub.totalStaffNum != 0)
        {
            // The bill is staff days built up over the month times the daily rate. The counter is
            // cleared only here.
            int scost = pub.totalStaffWorkDayUnpaid * pub.staffCostPerDay;
            pub.totalStaffWorkDayUnpaid = 0;

            if (pub.costReduction != 0)
            {
                scost = scost - ((scost * pub.costReduction) / 100);
                MsgWindow.SystemMsg(gmstr[3], msgType.events);
            }
            pub.cash -= scost;

            if (GameManager.Instance().lang == Language.Korean)
            {
                MsgWindow.SystemMsg("직원 인건비로 " + GameManager.Instance().ReturnSimpleStr(scost) + "원을 지불했습니다.", msgType.etc);
            }
            else if (GameManager.Instance().lang == Language.English)
            {
                MsgWindow.SystemMsg(GameManager.Instance().ReturnSimpleStr(scost) + " was paid out for employee payroll.", msgType.etc);
            }
        }
        
        int ocost = pub.officeCostMonthly;

        if (pub.costReduction != 0)
        {
            ocost = ocost - ((ocost * pub.costReduction) / 100);
            MsgWindow.SystemMsg(gmstr[3], msgType.events);
        }
        pub.cash -= ocost;

        
        if (GameManager.Instance().lang == Language.Korean)
        {
            MsgWindow.SystemMsg("사무실 임대 및 운영비로 " + GameManager.Instance().ReturnSimpleStr(ocost) + "원을 지불했습니다.", msgType.etc);
        }
        else if (GameManager.Instance().lang == Language.English)
        {
            MsgWindow.SystemMsg(GameManager.Instance().ReturnSimpleStr(ocost) + " was paid out for office rental and operations.", msgType.etc);
        }

        // Warns one month ahead. With clearReqDay 360, for example, it fires when gameMonth is 11
        // (330 = 360 − 30).
        if (gameMonth * 30 == GameManager.Instance().clearReqDay - 30)
        {
            MsgWindow.SystemMsg(gmstr[4], msgType.etc);
        }
        // In the free version, reaching freeVerGameMonth shows the purchase popup and ends the
        // game. The rest of this method still runs.
        if (GameManager.Instance().freeVersion)
        {
            if (gameMonth == GameManager.Instance().freeVerGameMonth)
            {
                SubWindow.Instance().PopupMsgGoToMain(gmstr[5]);
                GameManager.Instance().ChangeGameState(GameState.GameOver);
            }
            
        }

        Debug.Log("check monthly called, cur month is " + gameMonth);

        // The month counters move last, so everything above is keyed by the month just closed.
        gameDay = 1;
        gameMonth++;
        gameMonthRecord++;

        if (GameManager.Instance().freeVersion)
        {
            AdmobScript.Instance().StartInterAd();
        }
    }



    /// <summary>
    /// Sets current staff capacity back to headcount. Admin capacity is five per admin staff
    /// member.
    /// </summary>
    public void ResetStaff()
    {
        pub.totalEditorCur = pub.editStaffNum;
        pub.totalDesignCur = pub.designStaffNum;
        pub.totalAdminCur = pub.adminStaffNum * 5;
        pub.totalSalesCur = pub.salesStaffNum;
    }

    /// <summary>
    /// Steps the weekday and both of its labels, with Sunday wrapping to Monday. This 7-day cycle
    /// runs apart from the 30-day gameDay.
    /// </summary>
    public void NextDate()
    {
        switch (todayDate)
        {
            case Date.monday:
                todayDate = Date.tuesday;
                todayDateStr = "Tue";
                todayDateStrKor = "화요일";
                break;
            case Date.tuesday:
                todayDate = Date.wednesday;
                todayDateStr = "Wed";
                todayDateStrKor = "수요일";
                break;
            case Date.wednesday:
                todayDate = Date.thursday;
                todayDateStr = "Thu";
                todayDateStrKor = "목요일";
                break;
            case Date.thursday:
                todayDate = Date.friday;
                todayDateStr = "Fri";
                todayDateStrKor = "금요일";
                break;
            case Date.friday:
                todayDate = Date.saturday;
                todayDateStr = "Sat";
                todayDateStrKor = "토요일";
                break;
            case Date.saturday:
                todayDate = Date.sunday;
                todayDateStr = "Sun";
                todayDateStrKor = "일요일";
                break;
            case Date.sunday:
                todayDate = Date.monday;
                todayDateStr = "Mon";
                todayDateStrKor = "월요일";
                break;
        }

    }
}
