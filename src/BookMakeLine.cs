/*
 * Runs five book-production lines in the UI, each with a panel, a button, name/day/copy labels, an
 * x-scaled progress bar and an animated icon. A line is started in three steps: PressLineBtn
 * stores the chosen line in curMakeLine, StartMakeR forwards to StartMake, and StartMake records
 * the run's length and book. Each DayPass call then moves every active line forward one day and
 * resets it with ResetLine once its day counter reaches the run length. Update cycles the icon
 * frames while work time is on. Per-line state lives in the parallel arrays lineday, linecurday
 * and linebooks (index line-1) and in the per-line flags, and PublisherManager's maxMakeNum and
 * the bought flags decide which lines can be used. SaveState and LoadState keep serials, copy
 * counts and active flags in PlayerPrefs, and LoadState needs BookMarket's books and the in-memory
 * day arrays.
 */
using UnityEngine;
using UnityEngine.UI;
using Polenter.Serialization;
using Polenter.Serialization.Advanced.Binary;

public class BookMakeLine : MonoBehaviour {
    /// <summary>
    /// Single shared instance: the first object to run Awake keeps it and any later duplicate
    /// destroys its own GameObject.
    /// </summary>
    private static BookMakeLine instance;

    /// <summary>
    /// 1-based line chosen by the last accepted PressLineBtn, read by StartMakeR to decide which
    /// line a new run goes to.
    /// </summary>
    public int curMakeLine = 1;

    public Button line1btn,line2btn,line3btn,line4btn,line5btn;

    public GameObject line1,line2,line3,line4,line5;

    /// <summary>
    /// True while a line is producing; read by Update for animation, by DayPass for progress, by
    /// ActAllBtn for buttons, and saved as 1 or 0.
    /// </summary>
    public bool line1active, line2active, line3active, line4active, line5active;

    /// <summary>
    /// Total days of the current run per line, indexed line-1; set by StartMake, zeroed by
    /// ResetLine, and used as the divisor for each day's bar step.
    /// </summary>
    public int[] lineday;

    /// <summary>
    /// Days elapsed per line, indexed line-1; DayPass increments it until it equals the matching
    /// lineday entry, and StartMake relies on ResetLine having zeroed it.
    /// </summary>
    public int[] linecurday;

    /// <summary>
    /// Book assigned to each line by StartMake, indexed line-1; ResetLine does not clear it.
    /// </summary>
    public Book[] linebooks;

    public Text line1Name, line2Name, line3Name, line4Name, line5Name;

    /// <summary>
    /// Copied from Book.serialNum in StartMake; SaveState writes them and LoadState matches the
    /// stored values against BookMarket's books to restore the name labels.
    /// </summary>
    public int line1Serial, line2Serial, line3Serial, line4Serial, line5Serial;

    public Text line1Day, line2Day, line3Day, line4Day, line5Day;

    /// <summary>
    /// Seconds each icon frame is shown before advancing; the bm9stage frame waits 2.5 times as
    /// long, so 0.2 gives 0.5 s on that frame.
    /// </summary>
    public float changeInterval = 0.2f;

    public Text line1Many, line2Many, line3Many, line4Many, line5Many;

    /// <summary>
    /// Copy count per line set by StartMake and persisted by SaveState under the
    /// "&lt;n&gt;LineMany" keys.
    /// </summary>
    public int line1ManyInt, line2ManyInt, line3ManyInt, line4ManyInt, line5ManyInt;

    /// <summary>
    /// Progress is shown only through the x component of localScale, from 0 (empty) toward 1
    /// (full).
    /// </summary>
    public Image line1Bar, line2Bar, line3Bar, line4Bar, line5Bar;

    public Image bm1icon, bm2icon, bm3icon, bm4icon, bm5icon;
    /// <summary>
    /// Frames bm1stage to bm9stage are shown in this order by the ChangeTex methods; bm9stage is
    /// also the icon set when a line is reset.
    /// </summary>
    public Sprite bm1stage,bm2stage,bm3stage,bm4stage,bm5stage,bm6stage,bm7stage,bm8stage,bm9stage,bmstageTex;
    public Sprite seltex,seltex2,seltex3,seltex4,seltex5;
    public float milestone,milestone3,milestone4,milestone2,milestone5;

    public bool line2bought, line3bought, line4bought, line5bought;

    /// <summary>
    /// Enforces the single instance, then resets every line so the defaults are in place before
    /// Start hides the panels and before any LoadState.
    /// </summary>
    void Awake()
    {

        // A duplicate returns right after Destroy, so only the kept instance runs SetInitialState.
        if (instance != null && instance != this)
        {
            Destroy(gameObject);
            return;
        }
        else
        {
            instance = this;
        }
        SetInitialState();
    }

    /// <summary>
    /// Returns null until some instance has run Awake.
    /// </summary>
    public static BookMakeLine Instance()
    {
        return instance;
    }

	// Use this for initialization
	void Start () {
        // Hides all panels after Awake turned them on; EnableAll shows them again.
        DisableAll();
	}

    public void SetInitialState()
    {
        line1.active = true;
        line3.active = true;
        line2.active = true;
        line4.active = true;
        line5.active = true;
        // Both arrays must hold at least five entries or this loop throws
        // IndexOutOfRangeException.
        for(int i = 0; i < 5;i++)
        {
            linecurday[i] = 0;
            lineday[i] = 0;
        }
        line1btn.enabled = true;
        bm1icon.sprite = bm9stage;
        // A bar scale of 0 shows an empty bar.
        SetRemainDayBar(1, 0);
        line1Day.text = Localizatron.Instance.Translate("ZeroDay");
        line1Many.text = Localizatron.Instance.Translate("ZeroCopy");
        line1Name.text = Localizatron.Instance.Translate("TouchToMake");
        line1active = false;
        Debug.Log("BML's line1 called");
        bm2icon.sprite = bm9stage;
        SetRemainDayBar(2, 0);
        line2Day.text = Localizatron.Instance.Translate("ZeroDay");
        line2Many.text = Localizatron.Instance.Translate("ZeroCopy");
        line2Name.text = Localizatron.Instance.Translate("IncreaseLine");
        line2active = false;
        bm3icon.sprite = bm9stage;
        SetRemainDayBar(3, 0);
        line3Day.text = Localizatron.Instance.Translate("ZeroDay");
        line3Many.text = Localizatron.Instance.Translate("ZeroCopy");
        line3Name.text = Localizatron.Instance.Translate("IncreaseLine");
        line3active = false;
        bm4icon.sprite = bm9stage;
        SetRemainDayBar(4, 0);
        line4Day.text = Localizatron.Instance.Translate("ZeroDay");
        line4Many.text = Localizatron.Instance.Translate("ZeroCopy");
        line4Name.text = Localizatron.Instance.Translate("IncreaseLine");
        line4active = false;
        bm5icon.sprite = bm9stage;
        SetRemainDayBar(5, 0);
        line5Day.text = Localizatron.Instance.Translate("ZeroDay");
        line5Many.text = Localizatron.Instance.Translate("ZeroCopy");
        line5Name.text = Localizatron.Instance.Translate("IncreaseLine");
        line5active = false;
    }

    /// <summary>
    /// Writes serial, copy count and active flag for each line under keys "&lt;n&gt;LineSerial",
    /// "&lt;n&gt;LineMany" and "&lt;n&gt;LineActive". The day arrays and bought flags are not
    /// written under these keys, so LoadState takes day progress from memory.
    /// </summary>
    public void SaveState()
    {
        PlayerPrefs.SetInt("1LineSerial", line1Serial);
        PlayerPrefs.SetInt("2LineSerial", line2Serial);
        PlayerPrefs.SetInt("3LineSerial", line3Serial);
        PlayerPrefs.SetInt("4LineSerial", line4Serial);
        PlayerPrefs.SetInt("5LineSerial", line5Serial);
        PlayerPrefs.SetInt("1LineMany", line1ManyInt);
        PlayerPrefs.SetInt("2LineMany", line2ManyInt);
        PlayerPrefs.SetInt("3LineMany", line3ManyInt);
        PlayerPrefs.SetInt("4LineMany", line4ManyInt);
        PlayerPrefs.SetInt("5LineMany", line5ManyInt);

        // PlayerPrefs holds no booleans, so each active flag is stored as 1 or 0 and LoadState
        // compares against 1.
        if (line1active)
            PlayerPrefs.SetInt("1LineActive", 1);
        else
            PlayerPrefs.SetInt("1LineActive", 0);
        if (line2active)
            PlayerPrefs.SetInt("2LineActive", 1);
        else
            PlayerPrefs.SetInt("2LineActive", 0);
        if (line3active)
            PlayerPrefs.SetInt("3LineActive", 1);
        else
            PlayerPrefs.SetInt("3LineActive", 0);
        if (line4active)
            PlayerPrefs.SetInt("4LineActive", 1);
        else
            PlayerPrefs.SetInt("4LineActive", 0);
        if (line5active)
            PlayerPrefs.SetInt("5LineActive", 1);
        else
            PlayerPrefs.SetInt("5LineActive", 0);
        Debug.Log("SaveState called");
    }
    /// <summary>
    /// Rebuilds the labels and flags from PlayerPrefs. Active lines get their bar from
    /// linecurday/lineday and a locked button, and inactive ones go through ResetLine. SetLine runs
    /// last so maxMakeNum has the final word on idle labels and buttons.
    /// </summary>
    public void LoadState()
    {
        // Every book is checked against all five stored serials, so one book can name several
        // lines, and a line with no matching book keeps its current label. A missing key reads as
        // 0, so a book whose serial is 0 would match such a line.
        foreach (Book b in BookMarket.Instance().books)
        {
            if (b.serialNum == PlayerPrefs.GetInt("1LineSerial"))
                line1Name.text = b.Name;
            if (b.serialNum == PlayerPrefs.GetInt("2LineSerial"))
                line2Name.text = b.Name;
            if (b.serialNum == PlayerPrefs.GetInt("3LineSerial"))
                line3Name.text = b.Name;
            if (b.serialNum == PlayerPrefs.GetInt("4LineSerial"))
                line4Name.text = b.Name;
            if (b.serialNum == PlayerPrefs.GetInt("5LineSerial"))
                line5Name.text = b.Name;
        }

        // The stored count is joined directly to the translated word, so 30 becomes "30" followed
        // by the translation.
        line1Many.text = PlayerPrefs.GetInt("1LineMany") + Localizatron.Instance.Translate("Copy");
        line2Many.text = PlayerPrefs.GetInt("2LineMany") + Localizatron.Instance.Translate("Copy");
        line3Many.text = PlayerPrefs.GetInt("3LineMany") + Localizatron.Instance.Translate("Copy");
        line4Many.text = PlayerPrefs.GetInt("4LineMany") + Localizatron.Instance.Translate("Copy");
        line5Many.text = PlayerPrefs.GetInt("5LineMany") + Localizatron.Instance.Translate("Copy");


        if (PlayerPrefs.GetInt("1LineActive") == 1)
        {
            line1active = true;
            // The cast makes this float division: linecurday 2 of lineday 5 gives a bar of 0.4
            // rather than integer 0.
            SetRemainDayBar(1, (float)linecurday[0] / lineday[0]);
            line1btn.interactable = false;
        }
        else
        {
            line1active = false;
            ResetLine(1);
        }
        if (PlayerPrefs.GetInt("2LineActive") == 1)
        {
            line2active = true;
            SetRemainDayBar(2,(float)linecurday[1] / lineday[1]);
            line2btn.interactable = false;
        }
        else
        {
            line2active = false;
            ResetLine(2);
        }
        if (PlayerPrefs.GetInt("3LineActive") == 1)
        {
            line3active = true;
            SetRemainDayBar(3, (float)linecurday[2] / lineday[2]);
            line3btn.interactable = false;
        }
        else
        {
            line3active = false;
            ResetLine(3);
        }
        if (PlayerPrefs.GetInt("4LineActive") == 1)
        {
            line4active = true;
            SetRemainDayBar(4, (float)linecurday[3] / lineday[3]);
            line4btn.interactable = false;
        }
        else
        {
            line4active = false;
            ResetLine(4);
        }
        if (PlayerPrefs.GetInt("5LineActive") == 1)
        {
            line5active = true;
            SetRemainDayBar(5, (float)linecurday[4] / lineday[4]);
            line5btn.interactable = false;
        }
        else
        {
            line5active = false;
            ResetLine(5);
        }
        // Reapplies the labels that depend on maxMakeNum and recomputes every button through
        // ActAllBtn.
        SetLine();
        Debug.Log("Loadstate called");
    }

    /// <summary>
    /// Only hides the five panels; flags, counters and labels keep their values.
    /// </summary>
    public void DisableAll()
    {
        Debug.Log("disableall called");
        line1.SetActive(false);
        line3.SetActive(false);
        line2.SetActive(false);
        line4.SetActive(false);
        line5.SetActive(false);
    }
    /// <summary>
    /// SetLine refreshes the labels and buttons as the panels become visible.
    /// </summary>
    public void EnableAll()
    {
        Debug.Log("enableall called");
        line1.SetActive(true);
        line3.SetActive(true);
        line2.SetActive(true);
        line4.SetActive(true);
        line5.SetActive(true);
        SetLine();
    }
    /// <summary>
    /// Locks every line button; ActAllBtn is the counterpart that re-derives each button from the
    /// flags.
    /// </summary>
    public void DeactAllBtn()
    {
        line1btn.interactable = false;
        line2btn.interactable = false;
        line3btn.interactable = false;
        line4btn.interactable = false;
        line5btn.interactable = false;
    }
    public void ActAllBtn()
    {
        if (!line1active)
            line1btn.interactable = true;
        if (line2bought && !line2active)
        {
            line2btn.interactable = true;
        }
        else
        {
            line2btn.interactable = false;
        }
        if (line3bought && !line3active)
        {
            line3btn.interactable = true;
        }
        else
        {
            line3btn.interactable = false;
        }
        if (line4bought && !line4active)
        {
            line4btn.interactable = true;
        }
        else
        {
            line4btn.interactable = false;
        }
        if (line5bought && !line5active)
        {
            line5btn.interactable = true;
        }
        else
        {
            line5btn.interactable = false;
        }
        Debug.Log("line2 bought? " + line2bought + " and line2 active? " + line2active + "   Act All btn called, so button is " + line2btn.interactable);
    }
    /// <summary>
    /// Accepts the press only when no tutorial, popup or other window is open. It then opens the
    /// make window, closes the others, plays a sound, records the line and builds the book list.
    /// </summary>
    public void PressLineBtn(int line)
    {
        if (!SubWindow.Instance().nowTuto && !SubWindow.Instance().openMakeWin && !SubWindow.Instance().openAdsWin && !SubWindow.Instance().openOrderWin
            && !SubWindow2.Instance().openAdminWin && !SubWindow2.Instance().openInfoWin && !SubWindow.Instance().openPopUp) {
            // The guard requires openMakeWin to be false, so this toggle always sets it to true.
            SubWindow.Instance().openMakeWin = !SubWindow.Instance().openMakeWin;
            SubWindow.Instance().openAdsWin = false;
            SubWindow.Instance().openOrderWin = false;
            SubWindow2.Instance().openAdminWin = false;
            SubWindow2.Instance().openInfoWin = false;
            SoundManager.Instance().Play(SoundManager.Instance().makeBookBtnEffect, false);
            // Stored before the list is built, so the later StartMakeR call targets this line.
            curMakeLine = line;
            SubWindow.Instance().SetBookMakeList();
        }
    }

    /// <summary>
    /// For each active line during work time, deltaTime accumulates until the frame should advance,
    /// and the current frame is written to the icon every frame. Outside work time the timers pause
    /// but keep their values.
    /// </summary>
    void Update()
    {
        if(line1active && TimeManager.Instance().NowWorkTime)
        {
            milestone += Time.deltaTime;

            // With changeInterval 0.2, frames bm1stage to bm8stage advance after more than 0.2 s
            // and bm9stage after more than 0.5 s. Resetting to 0 drops any overshoot.
            if ((milestone > changeInterval && seltex != bm9stage)||(milestone > changeInterval*2.5 && seltex == bm9stage))
            {
                milestone = 0;
                ChangeTex();
            }
            bm1icon.sprite = seltex;
        }
        if (line2active && TimeManager.Instance().NowWorkTime)
        {
            milestone2 += Time.deltaTime;

            if ((milestone2 > changeInterval && seltex2 != bm9stage)||(milestone2 > changeInterval*2.5 && seltex2 == bm9stage))
            {
                milestone2 = 0;
                ChangeTex2();
            }
            bm2icon.sprite = seltex2;
        }
        if (line3active && TimeManager.Instance().NowWorkTime)
        {
            milestone3 += Time.deltaTime;

            if ((milestone3 > changeInterval && seltex3 != bm9stage)||(milestone3 > changeInterval*2.5 && seltex3 == bm9stage))
            {
                milestone3 = 0;
                ChangeTex3();
            }
            bm3icon.sprite = seltex3;
        }
        if (line4active && TimeManager.Instance().NowWorkTime)
        {
            milestone4 += Time.deltaTime;

            if ((milestone4 > changeInterval && seltex4 != bm9stage)||(milestone4 > changeInterval*2.5 && seltex4 == bm9stage))
            {
                milestone4 = 0;
                ChangeTex4();
            }
            bm4icon.sprite = seltex4;
        }
        if (line5active && TimeManager.Instance().NowWorkTime)
        {
            milestone5 += Time.deltaTime;

            if ((milestone5 > changeInterval && seltex5 != bm9stage) || (milestone5 > changeInterval * 2.5 && seltex5 == bm9stage))
            {
                milestone5 = 0;
                ChangeTex5();
            }
            bm5icon.sprite = seltex5;
        }
    }
    bool tempBool;

    int tempInt;

    /// <summary>
    /// Case n picks frame bm(n+1)stage and advances the index, so index 3 selects bm4stage and
    /// becomes 4. Case 8 selects bm9stage and wraps to 0, giving a nine-frame loop.
    /// </summary>
    public void ChangeTex()
    {
        switch (tempInt)
        {
            case 0:
                seltex = bm1stage;             
                tempInt++;
                break;
            case 1:
                seltex = bm2stage;              
                tempInt++;
                break;
            case 2:
                seltex = bm3stage;
                tempInt++;
                break;
            case 3:
                seltex = bm4stage;
                tempInt++;
                break;
            case 4:
                seltex = bm5stage;
                tempInt++;
                break;
            case 5:
                seltex = bm6stage;
                tempInt++;
                break;
            case 6:
                seltex = bm7stage;
                tempInt++;
                break;
            case 7:
                seltex = bm8stage;
                tempInt++;
                break;
            case 8:
                seltex = bm9stage;
                tempInt = 0;
                break;            

        }
    }
    bool tempBool2;

    /// <summary>
    /// tempInt3 drives ChangeTex3 and tempInt2 drives ChangeTex2.
    /// </summary>
    int tempInt3;
    int tempInt2;

    public void ChangeTex2()
    {
        switch (tempInt2)
        {
            case 0:
                seltex2 = bm1stage;
                tempInt2++;
                break;
            case 1:
                seltex2 = bm2stage;         
                tempInt2++;
                break;
            case 2:
                seltex2 = bm3stage;
                tempInt2++;
                break;
            case 3:
                seltex2 = bm4stage;
                tempInt2++;
                break;
            case 4:
               seltex2 = bm5stage;
                tempInt2++;
                break;
            case 5:
               seltex2 = bm6stage;
                tempInt2++;
                break;
            case 6:
                seltex2 = bm7stage;
                tempInt2++;
                break;
            case 7:
                seltex2 = bm8stage;
                tempInt2++;
                break;
            case 8:
                seltex2 = bm9stage;
                tempInt2 = 0;
                break;

        }
    }

    public void ChangeTex3()
    {
        switch (tempInt3)
        {
            case 0:
                seltex3 = bm1stage;
                tempInt3++;
                break;
            case 1:
                seltex3 = bm2stage;
                tempInt3++;
                break;
            case 2:
                seltex3 = bm3stage;
                tempInt3++;
                break;
            case 3:
                seltex3 = bm4stage;
                tempInt3++;
                break;
            case 4:
                seltex3 = bm5stage;
                tempInt3++;
                break;
            case 5:
                seltex3 = bm6stage;
                tempInt3++;
                break;
            case 6:
                seltex3 = bm7stage;
                tempInt3++;
                break;
            case 7:
                seltex3 = bm8stage;
                tempInt3++;
                break;
            case 8:
                seltex3 = bm9stage;
                tempInt3 = 0;
                break;

        }
    }
    int tempInt4;
    public void ChangeTex4()
    {
        switch (tempInt4)
        {
            case 0:
                seltex4 = bm1stage;
                tempInt4++;
                break;
            case 1:
                seltex4 = bm2stage;
                tempInt4++;
                break;
            case 2:
                seltex4 = bm3stage;
                tempInt4++;
                break;
            case 3:
                seltex4 = bm4stage;
                tempInt4++;
                break;
            case 4:
                seltex4 = bm5stage;
                tempInt4++;
                break;
            case 5:
                seltex4 = bm6stage;
                tempInt4++;
                break;
            case 6:
                seltex4 = bm7stage;
                tempInt4++;
                break;
            case 7:
                seltex4 = bm8stage;
                tempInt4++;
                break;
            case 8:
                seltex4 = bm9stage;
                tempInt4 = 0;
                break;

        }
    }
    int tempInt5;
    public void ChangeTex5()
    {
        switch (tempInt5)
        {
            case 0:
                seltex5 = bm1stage;
                tempInt5++;
                break;
            case 1:
                seltex5 = bm2stage;
                tempInt5++;
                break;
            case 2:
                seltex5 = bm3stage;
                tempInt5++;
                break;
            case 3:
                seltex5 = bm4stage;
                tempInt5++;
                break;
            case 4:
                seltex5 = bm5stage;
                tempInt5++;
                break;
            case 5:
                seltex5 = bm6stage;
                tempInt5++;
                break;
            case 6:
                seltex5 = bm7stage;
                tempInt5++;
                break;
            case 7:
                seltex5 = bm8stage;
                tempInt5++;
                break;
            case 8:
                seltex5 = bm9stage;
                tempInt5 = 0;
                break;

        }
    }
    void OnGUI()
    {

    }
    /// <summary>
    /// Refreshes the name labels from maxMakeNum and then recomputes button interactability. At
    /// maxMakeNum 1, the labels of lines 2 to 5 and of an idle line 1 are overwritten.
    /// </summary>
    public void SetLine()
    {
        if (PublisherManager.Instance().myPub.maxMakeNum == 1) { if (!line1active) line1Name.text = Localizatron.Instance.Translate("TouchToMake"); line2Name.text = Localizatron.Instance.Translate("IncreaseLine"); line3Name.text = Localizatron.Instance.Translate("IncreaseLine"); line4Name.text = Localizatron.Instance.Translate("IncreaseLine"); line5Name.text = Localizatron.Instance.Translate("IncreaseLine"); }
        
        if (PublisherManager.Instance().myPub.maxMakeNum >= 2 && !line2active) line2Name.text = Localizatron.Instance.Translate("TouchToMake");
        if (PublisherManager.Instance().myPub.maxMakeNum >= 3 && !line3active) line3Name.text = Localizatron.Instance.Translate("TouchToMake");
        if (PublisherManager.Instance().myPub.maxMakeNum >= 4 && !line4active) line4Name.text = Localizatron.Instance.Translate("TouchToMake");
        if (PublisherManager.Instance().myPub.maxMakeNum >= 5 && !line5active) line5Name.text = Localizatron.Instance.Translate("TouchToMake");
        ActAllBtn();
    }
    public void IncreaseLine()
    {
        if (PublisherManager.Instance().myPub.maxMakeNum < 5) {
            switch (PublisherManager.Instance().myPub.maxMakeNum) {
                case 1:
                    line2bought = true;
                    PublisherManager.Instance().myPub.maxMakeNum++;
                    line2Name.text = Localizatron.Instance.Translate("TouchToMake");
                    line2btn.interactable = true;
                    break;
                case 2:
                    line3bought = true;
                    PublisherManager.Instance().myPub.maxMakeNum++;
                    line3Name.text = Localizatron.Instance.Translate("TouchToMake");
                    line3btn.interactable = true;
                    break;
                case 3:
                    line4bought = true;
                    PublisherManager.Instance().myPub.maxMakeNum++;
                    line4Name.text = Localizatron.Instance.Translate("TouchToMake");
                    line4btn.interactable = true;
                    break;
                case 4:
                    line5bought = true;
                    PublisherManager.Instance().myPub.maxMakeNum++;
                    line5Name.text = Localizatron.Instance.Translate("TouchToMake");
                    line5btn.interactable = true;
                    break;
            }
            // Plays for any maxMakeNum below 5, including values below 1 that match no case and
            // change nothing.
            SoundManager.Instance().Play(SoundManager.Instance().incLineEffect, false);
        }
    }
    /// <summary>
    /// Starts a run on the line recorded by PressLineBtn.
    /// </summary>
    public void StartMakeR(int day, Book b, string type, int many)
    {
        StartMake(day, b, curMakeLine, type, many);
    }
    /// <summary>
    /// Records the run length and book at index line-1, then fills that line's labels, locks its
    /// button and empties its bar. line must be 1 to 5: 0 or less throws on the array write, and
    /// larger values match no case. linecurday is not reset here.
    /// </summary>
    public void StartMake(int day, Book b, int line, string type, int many)
    {
        lineday[line - 1] = day;
        linebooks[line - 1] = b;
        switch (line)
        {
            case 1:
                line1active = true;
                line1Name.text = b.Name;
                line1Serial = b.serialNum;
                line1ManyInt = many;
                // A run of 7 days shows "7 " followed by the translated RemainDay text.
                line1Day.text = day + " " +Localizatron.Instance.Translate("RemainDay");
                line1Many.text = many + " " + Localizatron.Instance.Translate("Copy");
                // The bar starts empty, and DayPass grows it by 1/day per call.
                SetRemainDayBar(1, 0);
                // Stays locked until ResetLine re-enables the button at the end of the run.
                line1btn.interactable = false;
                break;
            case 2:
                line2active = true;
                line2Name.text = b.Name;
                line2Serial = b.serialNum;
                line2ManyInt = many;
                line2Day.text = day + " " + Localizatron.Instance.Translate("RemainDay");
                line2Many.text = many + " " + Localizatron.Instance.Translate("Copy");
                SetRemainDayBar(2, 0);
                line2btn.interactable = false;
                break;
            case 3:
                line3active = true;
                line3Name.text = b.Name;
                line3Serial = b.serialNum;
                line3ManyInt = many;
                line3Day.text = day + " " + Localizatron.Instance.Translate("RemainDay");
                line3Many.text = many + " " + Localizatron.Instance.Translate("Copy");
                SetRemainDayBar(3, 0);
                line3btn.interactable = false;
                break;
            case 4:
                line4active = true;
                line4Name.text = b.Name;
                line4Serial = b.serialNum;
                line4ManyInt = many;
                line4Day.text = day + " " + Localizatron.Instance.Translate("RemainDay");
                line4Many.text = many + " " + Localizatron.Instance.Translate("Copy");
                SetRemainDayBar(4, 0);
                line4btn.interactable = false;
                break;
            case 5:
                line5active = true;
                line5Name.text = b.Name;
                line5Serial = b.serialNum;
                line5ManyInt = many;
                line5Day.text = day + " " + Localizatron.Instance.Translate("RemainDay");
                line5Many.text = many + " " + Localizatron.Instance.Translate("Copy");
                SetRemainDayBar(5, 0);
                line5btn.interactable = false;
                break;

        }
    }
    public void ResetLine(int line)
    {
        switch (line)
        {
            case 1:
                linecurday[0] = 0;
                lineday[0] = 0;
                bm1icon.sprite = bm9stage;
                SetRemainDayBar(1, 0f);
                line1Day.text = Localizatron.Instance.Translate("ZeroDay");
                line1Many.text = Localizatron.Instance.Translate("ZeroCopy");
                line1Name.text = Localizatron.Instance.Translate("TouchToMake");
                line1active = false;
                line1btn.interactable = true;
                break;
            case 2:
                if (line2bought)
                {
                    linecurday[1] = 0;
                    lineday[1] = 0;
                    bm2icon.sprite = bm9stage;
                    SetRemainDayBar(2, 0f);
                    line2Day.text = Localizatron.Instance.Translate("ZeroDay");
                    line2Many.text = Localizatron.Instance.Translate("ZeroCopy");
                    line2Name.text = Localizatron.Instance.Translate("TouchToMake");
                    line2active = false;
                }
                else {
                    bm2icon.sprite = bm9stage;
                    SetRemainDayBar(2, 0f);
                    line2Day.text = Localizatron.Instance.Translate("ZeroDay");
                    line2Many.text = Localizatron.Instance.Translate("ZeroCopy");
                    line2Name.text = Localizatron.Instance.Translate("IncreaseLine");
                }
                // The button's interactability simply mirrors the bought flag.
                line2btn.interactable = line2bought;
                break;
            case 3:
                if (line3bought)
                {
                    linecurday[2] = 0;
                    lineday[2] = 0;
                    bm3icon.sprite = bm9stage;
                    SetRemainDayBar(3, 0f);
                    line3Day.text = Localizatron.Instance.Translate("ZeroDay");
                    line3Many.text = Localizatron.Instance.Translate("ZeroCopy");
                    line3Name.text = Localizatron.Instance.Translate("TouchToMake");
                    line3active = false;
                }
                else {
                    bm3icon.sprite = bm9stage;
                    SetRemainDayBar(3, 0f);
                    line3Day.text = Localizatron.Instance.Translate("ZeroDay");
                    line3Many.text = Localizatron.Instance.Translate("ZeroCopy");
                    line3Name.text = Localizatron.Instance.Translate("IncreaseLine");
                }
                line3btn.interactable = line3bought;
                break;
            case 4:
                if (line4bought)
                {
                    linecurday[3] = 0;
                    lineday[3] = 0;
                    bm4icon.sprite = bm9stage;
                    SetRemainDayBar(4, 0f);
                    line4Day.text = Localizatron.Instance.Translate("ZeroDay");
                    line4Many.text = Localizatron.Instance.Translate("ZeroCopy");
                    line4Name.text = Localizatron.Instance.Translate("TouchToMake");
                    line4active = false;
                }
                else {
                    bm4icon.sprite = bm9stage;
                    SetRemainDayBar(4, 0f);
                    line4Day.text = Localizatron.Instance.Translate("ZeroDay");
                    line4Many.text = Localizatron.Instance.Translate("ZeroCopy");
                    line4Name.text = Localizatron.Instance.Translate("IncreaseLine");
                }
                line4btn.interactable = line4bought;
                break;
            case 5:
                if (line5bought)
                {
                    linecurday[4] = 0;
                    lineday[4] = 0;
                    bm5icon.sprite = bm9stage;
                    SetRemainDayBar(5, 0f);
                    line5Day.text = Localizatron.Instance.Translate("ZeroDay");
                    line5Many.text = Localizatron.Instance.Translate("ZeroCopy");
                    line5Name.text = Localizatron.Instance.Translate("TouchToMake");
                    line5active = false;
                }
                else {
                    bm5icon.sprite = bm9stage;
                    SetRemainDayBar(5, 0f);
                    line5Day.text = Localizatron.Instance.Translate("ZeroDay");
                    line5Many.text = Localizatron.Instance.Translate("ZeroCopy");
                    line5Name.text = Localizatron.Instance.Translate("IncreaseLine");
                }
                line5btn.interactable = line5bought;
                break;
        }
    }
    /// <summary>
    /// Each call moves every active line with days left one step: the bar grows by 1/lineday, the
    /// counter rises and the label shows the days remaining. A call that finds the counter equal to
    /// lineday resets the line, and inactive lines are reset on every call. For lineday 4, calls 1
    /// to 4 give bars 0.25, 0.5, 0.75, 1.0 and labels 3, 2, 1, 0, and call 5 resets.
    /// </summary>
    public void DayPass()
    {
        if (line1active)
        {
            // Counting starts at 0 and rises by one, so it reaches lineday exactly and the else
            // branch then ends the run.
            if (linecurday[0] != lineday[0])
            {
                // The step is added to the bar's current scale rather than recomputed from the
                // counter, and 1f makes it float division.
                SetRemainDayBar(1, line1Bar.transform.localScale.x + 1f / lineday[0]);
                linecurday[0]++;
                line1Day.text = (lineday[0] - linecurday[0]) + " " + Localizatron.Instance.Translate("RemainDay");
                Debug.Log("line1 true called");
            }
            else
            {
                ResetLine(1);
                Debug.Log("line1 false called");
            }
        }else
        {
            ResetLine(1);
        }
        if (line2active)
        {
            if (linecurday[1] != lineday[1])
            {
                SetRemainDayBar(2, line2Bar.transform.localScale.x + 1f / lineday[1]);
                linecurday[1]++;
                line2Day.text = (lineday[1] - linecurday[1]) + " " + Localizatron.Instance.Translate("RemainDay");
            }
            else
            {
                ResetLine(2);
            }
        }
        else
        {
            ResetLine(2);
        }
        if (line3active)
        {
            if (linecurday[2] != lineday[2])
            {
                SetRemainDayBar(3, line3Bar.transform.localScale.x + 1f / lineday[2]);
                linecurday[2]++;
                line3Day.text = (lineday[2] - linecurday[2]) + " " + Localizatron.Instance.Translate("RemainDay");
            }
            else
            {
                ResetLine(3);
            }
        }
        else
        {
            ResetLine(3);
        }
        if (line4active)
        {
            if (linecurday[3] != lineday[3])
            {
                SetRemainDayBar(4, line4Bar.transform.localScale.x + 1f / lineday[3]);
                linecurday[3]++;
                line4Day.text = (lineday[3] - linecurday[3]) + " " + Localizatron.Instance.Translate("RemainDay");
            }
            else
            {
                ResetLine(4);
            }
        }
        else
        {
            ResetLine(4);
        }
        if (line5active)
        {
            if (linecurday[4] != lineday[4])
            {
                SetRemainDayBar(5, line5Bar.transform.localScale.x + 1f / lineday[4]);
                linecurday[4]++;
                line5Day.text = (lineday[4] - linecurday[4]) + " " + Localizatron.Instance.Translate("RemainDay");
            }
            else
            {
                ResetLine(5);
            }

        }     
        else
        {
            ResetLine(5);
        }
    }

    /// <summary>
    /// Sets only the x scale of the chosen bar (0 empty, 1 full), with y and z fixed at 1. Line
    /// numbers outside 1 to 5 match no case and change nothing.
    /// </summary>
    public void SetRemainDayBar(int line, float val)
    {
        switch (line)
        {
            case 1:
                line1Bar.transform.localScale = new Vector3(val, 1, 1);
                break;
            case 2:
                line2Bar.transform.localScale = new Vector3(val, 1, 1);
                break;
            case 3:
                line3Bar.transform.localScale = new Vector3(val, 1, 1);
                break;
            case 4:
                line4Bar.transform.localScale = new Vector3(val, 1, 1);
                break;
            case 5:
                line5Bar.transform.localScale = new Vector3(val, 1, 1);
                break;
        }
    }
}
