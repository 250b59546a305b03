/*
 * Runs the game's top-level flow as one scene-wide MonoBehaviour. Awake keeps a single instance
 * reachable through Instance(). Start picks the language strings, loads stored best records and
 * then either shows the main menu or starts the game. Update advances the clock, status panel and
 * character animation only while State is Playing. A new game goes through StartGame to the story,
 * while a restored save reaches SGame through OnDeserialized, which turns the GUI on, switches to
 * Playing and reads tutorial and out-of-print flags from PlayerPrefs. Money is shown in Korean 억/만
 * units or as comma-separated dollars, and CheckClear and CheckAchieve compare the publisher's
 * cash, sales, fame and mania with goals, granting rewards through RewardAchieve and keeping bests
 * in PlayerPrefs.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class GameManager : MonoBehaviour  
{
	public bool nowDevelop;
	public bool setLangBySystem;
	public bool noTitle;
	public bool useOldUI;
	public bool instantStory;
	public bool ezguiTutorial;
	public bool ezguiBookMake;
	public bool fastStart;						// if this option is true, story is skipped and game gets started immediately.
	public bool steamVersion;
	public bool freeVersion;
	public bool canPlayAfterEnd;

	public int freeVerGameMonth = 5;
	public int autoSaveInterval = 3;
	public int adsBonusBoostProb = 10;			// bonus boost probability by ads (n%)

	[Header("Title Text Img")]
	public Image titleTextImg;
	public Sprite engTitleImg;
	public Sprite korTitleImg;

	[Header("Publisher Name")]

	[Header("Access to Editor Options")]
	public Language lang;

	public float spaceForText = -5f;
	/// <summary>
	/// Divisor that turns won amounts into dollars for English display; with 1000, an amount of
	/// 25,000,000 shows as "$25,000". It must not be 0, since ReturnSimpleStr divides by it.
	/// </summary>
	public int dollarRate = 1000;
	/// <summary>
	/// Highest gameDayRecord at which CheckClear still counts reaching clearCash as a clear; once
	/// the day count passes it with cash below clearCash, the failure popup is shown.
	/// </summary>
	public int clearReqDay = 360;	
	public int clearReqMonth = 18;
	/// <summary>
	/// Cash goal for a clear, held as long because 20,000,000,000 is beyond int range; achievement
	/// 14 uses the same bar.
	/// </summary>
	public long clearCash = 20000000000L;
	public int staffCost = 2500000;
	public int designStaffDiscount = 2000000;			// 200만원 설계 디자인 직원 할인
	public int genStage2Point = 5000;
	public int genStage3Point = 20000;
	public int stage2AdsDevide = 3;	
	public int stage3AdsDevide = 6;
	public int dayToCompen = 6;					// 문의 답장기간
	public int deliveryFee = 5000;					// 문의 답장후 보내는 샘플책의 제작비
	public int autoDealCostPerBook = 200;				// 위탁판매의 경우 1권당 스마트스토어에 내는 비용.

	public int getFamePoint = 70;					// 명성이 이 포인트만큼 누적될때마다 다음 단계명성 체크함
	public int curFameLevel = 1;				// 현재 명성이 있는 단계 (1,2,3,4, 숫자간격은 명성 난이도 2의 제곱꼴로 향상됨)

	/// <summary>
	/// Static table of the nine current-language messages, filled by SetLang. It is static so the
	/// static progress callback can read it; indexes 5 and 6 are the large-unit words used by the
	/// money formatters.
	/// </summary>
	private static string[] gmstr = new string[9];
	/// <summary>
	/// Copied into gmstr by position, so its order must match gmEng: 0 load done, 1 saved, 2
	/// failure, 3 clear, 4 loan left, 5 and 6 unit words, 7 record suffix, 8 quit question.
	/// </summary>
	private string[] gmKor = new string[] {"로딩이 완료되었습니다.", "게임이 저장되었습니다.",
		"게임 목표를 달성하지 못하였습니다. 다음에 새로 도전해 주세요. 게임이 종료됩니다.",
		"게임 목표를 달성했습니다! 계속 플레이 하시겠습니까?",
		"자산은 게임 목표치를 달성했으나 대출금이 남아있습니다. 대출 상환을 해야 게임 클리어로 인정됩니다.",
		"억", "만", "일 만에 클리어! 게임 목표 달성 최단기간 기록을 경신했습니다!", "정말 게임을 끝내시겠습니까?"};
	private string[] gmEng = new string[] {"Loading complete.", "Game saved.",
		"You were unable to clear the goal. Try again next time. Game over.",
		"You reached the goal of the game! Next time, see how fast you can reach the goal.",
		"You reached the goal of the game but you have an unpaid loan. You must pay back all loans to clear the game.",
		"eok", "man", "days taken at game clearing! Your record is new record!", "Do you really want to quit the game?"};
	private string[] gmChi;

	/// <summary>
	/// Set by the first Awake; any later GameManager destroys its own GameObject instead of
	/// replacing this.
	/// </summary>
	private static GameManager instance;
	public static float fulladj = 2.5f;

	public GameObject saveButtons;
	private Vector3 oriSavePos;
	public Vector3 saveBtnNewPos;

	//이미지
	public Vector2 girlImgSize;

	public float imgChangeInterval = 0.2f;
	public float eyeChangeInterval = 1f;
	public float armSpeedChangeTime = 1f;
	public float eyeSpeedChangeTime = 7f;

	public Image girlImg;
	private Rect girlSize;
	public static bool lowWidth;
	/// <summary>
	/// Set by AdjustScreen when the screen is wider than 1500 pixels; nothing here sets it back to
	/// false.
	/// </summary>
	public static bool fullWidth;
	private float milestone = 0;
	private float milestone2 = 0;
	private float milestone3 = 0;
	private float milestone4 = 0;
	/// <summary>
	/// One frame index shared by both eye arrays, so girlClosedEye needs at least as many sprites
	/// as girlOpenedEye.
	/// </summary>
	private byte imgNum = 0;
	public Sprite nightGirlImg;
	public Sprite[] girlClosedEye;
	public Sprite[] girlOpenedEye;

	//머니 아이콘 애니메이션 값
	public Sprite moneyTexEng;
	public Sprite moneyTexKor;
	public Image moneyIcon;
	/// <summary>
	/// Captured in Start and restored each time the money animation finishes.
	/// </summary>
	private Vector3 originMoneyPos;
	public float mIconMaxHeight = 80;
	public float mIconSpeed = 60;
	private Color moneyC;
	/// <summary>
	/// Alpha of the money icon; it falls from 1 while the icon rises and is reset to 1 when the
	/// animation ends.
	/// </summary>
	private float b = 1f;
	public float mIconBlurSpeed = 0.1f;
	/// <summary>
	/// Per-frame upward step of the money icon. It grows every frame, so the icon speeds up as it
	/// rises.
	/// </summary>
	private float yval;
	/// <summary>
	/// While true, Update calls ShowMoneyAnim every frame; ShowMoneyAnim sets it false when the
	/// icon passes mIconMaxHeight.
	/// </summary>
	public bool startMoneyAnimBool = false;

	/// <summary>
	/// Set by CheckClear on a clear; once true, neither the failure nor the clear branch runs
	/// again.
	/// </summary>
	public bool gameCleared;
	private int loanCount;
	public GameObject GotoMainBtn;
	/// <summary>
	/// Guard for StartGame so repeated clicks start only once; ReturnToMain2 clears it.
	/// </summary>
	private bool startPressed;

	public GameObject ezStatusWin;

	public Color picker;

	/// <summary>
	/// Scratch strings written by ReturnAllStr (bill, mill, remain) and ReturnSimpleStr (bill2,
	/// mill2).
	/// </summary>
	private string bill;
	private string bill2;
	private string mill;
	private string mill2;
	private string remain;
	private string tStr;
	private string tStr2;

	public Text cashText;
	public Text monthText;
	public Text dayText;
	public Text timeTitleText;
	public Text hourText;
	public Text booknumText;
	public Text fameText;
	public Text maniaText;
	public Text monthcostText;

	public bool showTutCheck;

	public GameObject statusWin;
	public GameObject officeWin;
	public GameObject playerImg;
	public GameObject mainBtns;

	public SpriteText testtext;

	/// <summary>
	/// Read by Update to choose the per-frame work; set it through ChangeGameState so
	/// Time.timeScale follows.
	/// </summary>
	public GameState State;

	public int initialCash;

	public int designStaffFameBonus;
	public int adminStaffManiaBonus;

	private bool firstRunning;

	public int[] bookReqFameInterval;

	public GameObject faxObj;
	public Vector3 faxMoveVal;

	private float StartTime;
	private float EndTime;
	public int testDay = 43;
	/// <summary>
	/// Static progress flags written by HandleLevelSerializerProgress; they stay set until the
	/// matching section reports exactly 1.
	/// </summary>
	public static bool nowload;
	public static bool nowsave;
	public static float progress;
	/// <summary>
	/// Set before a save started from a button, so the storing callback posts the saved message
	/// once and then clears it.
	/// </summary>
	public static bool SavebyBtn = false;

	public GameObject demoMark;
	/// <summary>
	/// In-memory copy of the PlayerPrefs key "outofprint", read by CheckInventory and written by
	/// Consume1opr.
	/// </summary>
	public int opRights;
	public bool turnOnStore;
	public bool openIABStore;

	/// <summary>
	/// Cached in Start; RewardAchieve shows all its popups through this reference.
	/// </summary>
	private SubWindow sub;
	public string[] initTutMsg;
	public GameObject storeBtn;

	public int msgFontSize;
	public int sysMsgSize;
	public int storyFontSize;
	public int statusFontSize;

	public bool loadb1;
	public bool loadb2 = true;
	public bool loadb3;
	public bool loadb4 = true;

	/// <summary>
	/// A value of 0 means no record yet, and SetHighStatics treats 0 as beaten by any result.
	/// </summary>
	public int fastestDayToEnd;
	public int dayToEnd;
	public int highTotalSales;
	public int highFame;
	public int highMania;

	public int rtest1;
	public int rtest2;
	public int rtest3;

	/// <summary>
	/// Parallel arrays indexed 0 to 14 by CheckAchieve and RewardAchieve. achieveBool marks goals
	/// already earned, achieveInt holds thresholds (in units of 10,000 books for the sales goals,
	/// and the day figure quoted in the messages for goals 12 to 14), and rewardInt holds the
	/// amount each reward adds.
	/// </summary>
	public bool[] achieveBool;
	public int[] achieveInt;
	public int[] rewardInt;

	/// <summary>
	/// Loads opRights from PlayerPrefs when the key exists; on first use it writes 0 to the key but
	/// leaves opRights at its Inspector value.
	/// </summary>
	public void CheckInventory()
	{
		if (PlayerPrefs.HasKey("outofprint"))
		{
			opRights = PlayerPrefs.GetInt("outofprint");
		}
		else
		{
			PlayerPrefs.SetInt("outofprint", 0);
		}
	}

	/// <summary>
	/// Writes the new count to PlayerPrefs at once so it survives a restart. It has no lower bound
	/// of its own: with opRights at 0 it stores -1.
	/// </summary>
	public void Consume1opr()
	{		
		opRights--;
		PlayerPrefs.SetInt("outofprint", opRights);
	}

	/// <summary>
	/// Progress callback taking a section name and a completion fraction. For "Loading" or
	/// "Storing" it keeps nowload or nowsave true and copies the fraction into progress, then
	/// clears the flag when the fraction equals exactly 1f. The load message always appears at
	/// completion, while the saved message appears only when SavebyBtn was set. gmstr must already
	/// be filled by SetLang when this runs.
	/// </summary>
	static void HandleLevelSerializerProgress(string section, float complete)
	{
		if (section == "Loading")
		{
			nowload = true;
			progress = complete;
			if (complete == 1f)
			{
				nowload = false;
				MsgWindow.SystemMsg(gmstr[0], msgType.events);
			}
		}
		
		if (section == "Storing")
		{
			nowsave = true;
			progress = complete;
			if (complete == 1f)
			{
				nowsave = false;
				if (SavebyBtn)
				{
					MsgWindow.Instance().ClearMsg();
					MsgWindow.SystemMsg(gmstr[1], msgType.events);
					SavebyBtn = false;
				}
			}
		}
		Debug.Log(string.Format("Progress on {0} = {1:0.00%}", section, complete));
	}

	void OnGUI()
	{	
	}
	
	void OnLevelWasLoaded(int level)
	{
		if (level == 0)
		{
			
		}
	}

	/// <summary>
	/// Singleton guard: a second GameManager in the scene destroys its whole GameObject and returns
	/// before touching instance.
	/// </summary>
	void Awake()
	{
		if(instance != null && instance != this)
		{
			Destroy(this.gameObject);
			return;
		}
		
		instance = this;
	}

	// Use this for initialization
	void Start() 
	{	
		// Order matters here: SetLang fills gmstr before any message can use it, and the money
		// icon's start position is taken before the animation moves it. TurnOffGUI hides the play
		// panels before the menu or the game appears.
		BookMarket.Instance().SetBooks();
		sub = SubWindow.Instance();

		AdjustScreen();

		StartTime = 0.0f;
		EndTime = 0.0f;

		TurnOffGUI();

		SetLang();
		originMoneyPos = moneyIcon.transform.localPosition;
		// moneyC is still the default Color at this point, which has zero alpha, so the icon
		// starts invisible until the animation runs.
		moneyIcon.color = moneyC;
		
		if(!freeVersion)
		{
			demoMark.SetActive(false);
		}

		// Loaded before any clear can happen, so SetHighStatics compares against the stored bests.
		LoadHighStatics();

		// With noTitle set the main menu is skipped and StartGame runs immediately.
		if (!noTitle)
		{
			ChangeGameState(GameState.MainMenu);
		}
		else
		{
			StartGame();
		}
		Debug.Log("I am GameManager's Start");
	}

	/// <summary>
	/// Copies the chosen language's strings into gmstr by index and sets the matching title sprite.
	/// Chinese reuses the English title image, and any other Language value leaves gmstr and the
	/// sprite as they were.
	/// </summary>
	public void SetLang()
	{
		switch(lang)
		{
		case Language.Korean:
			for(int i = 0; i < gmKor.Length; i++)
			{
				gmstr[i] = gmKor[i];
			}
			titleTextImg.sprite = korTitleImg;
			break;
		case Language.English:
			for(int i = 0; i < gmEng.Length; i++)
			{
				gmstr[i] = gmEng[i];
			}
			titleTextImg.sprite = engTitleImg;
			break;
		case Language.Chinese:
			for(int i = 0; i < gmChi.Length; i++)
			{
				gmstr[i] = gmChi[i];
			}
			titleTextImg.sprite = engTitleImg;
			break;
		}
	}
	
	/// <summary>
	/// Only fullWidth is changed here, set when the width exceeds 1500; the other checks just log.
	/// The 3:4 test passes when width divided by height lies strictly between 0.74 and 0.78, for
	/// example 768 by 1024 gives 0.75.
	/// </summary>
	public void AdjustScreen()
	{
		if(Screen.width < 600)
		{
		}
		
		if (Screen.width < 725 && Screen.width >= 715)
		{
			Debug.Log("screen 715~725 called");
		}

		if (Screen.width > Screen.height * 0.74 && Screen.width < Screen.height * 0.78)
		{
			Debug.Log("3 : 4 resol called");
		}
		
		if (Screen.width > 1500)
		{
			fullWidth = true;
			Debug.Log("FULL HD called");
		}

		if(freeVersion)
		{
		}

		Debug.Log("cur screen width? " + Screen.width + " cur screen height? " + Screen.height);
	}

	//이미지 애니메이션
	public void UpdatePlayerAnim()
	{	
		// Called every Playing frame from Update. In work time four timers run: the open-eye frame
		// advances every imgChangeInterval seconds, that interval is re-rolled between 0.1 and 0.3
		// every armSpeedChangeTime, a closed-eye frame is shown every eyeChangeInterval, and that
		// interval is re-rolled between 0.5 and 4 every eyeSpeedChangeTime. Outside work time the
		// night sprite is shown and the timers hold their values.
		if(TimeManager.Instance().NowWorkTime)
		{
			milestone += Time.deltaTime;
			
			if (milestone > imgChangeInterval)
			{
				milestone = 0;
				girlImg.sprite = girlOpenedEye[imgNum];
				// Wraps after the last sprite; with four open-eye sprites imgNum runs 0, 1, 2, 3,
				// 0.
				if (imgNum == girlOpenedEye.Length-1)
				{
					imgNum = 0;
				}
				else
				{
					imgNum += 1;
				}
			}
			
			//무작위 속도 설정
			milestone2 += Time.deltaTime;
			if (milestone2 > armSpeedChangeTime)
			{
				milestone2 = 0;
				imgChangeInterval = UnityEngine.Random.Range(0.1f, 0.3f);
			}
			
			//눈동자
			milestone3 += Time.deltaTime;
			if (milestone3 > eyeChangeInterval)
			{
				milestone3 = 0;
				// Uses imgNum after it has already advanced, and the closed-eye sprite lasts only
				// until the next open-eye step overwrites it.
				girlImg.sprite = girlClosedEye[imgNum];
			}
			
			//눈동자 무작위 속도
			milestone4 += Time.deltaTime;
			if (milestone4 > eyeSpeedChangeTime)
			{
				milestone4 = 0;
				eyeChangeInterval = UnityEngine.Random.Range(0.5f, 4f);
			}
		}
		else
		{
			girlImg.sprite = nightGirlImg;
		}
	}

	/// <summary>
	/// Draws one frame of the money pop-up. yval grows by mIconSpeed times deltaTime and is added
	/// to the current height, so the rise accelerates: at 60 fps with mIconSpeed 60 the step is 1,
	/// 2, 3 pixels per frame, and starting from height 0 the icon passes 80 on the thirteenth frame
	/// (1 to 12 sums to 78, 1 to 13 to 91). For languages other than English and Korean the sprite
	/// is left unchanged.
	/// </summary>
	public void ShowMoneyAnim()
	{

		if (instance.lang == Language.English)
		{
			moneyIcon.sprite = moneyTexEng;
		}
		else if (instance.lang == Language.Korean)
		{
			moneyIcon.sprite = moneyTexKor;
		}
		
		yval += Time.deltaTime * mIconSpeed;
		// The colour is built from b before b is lowered, so the first frame is fully opaque.
		moneyC = new Color(1, 1, 1, b);
		b = b - Time.deltaTime * mIconBlurSpeed;
		moneyIcon.transform.localPosition = new Vector3(moneyIcon.transform.localPosition.x, moneyIcon.transform.localPosition.y + yval, 0);
		moneyIcon.color = moneyC;

		if (moneyIcon.transform.localPosition.y > mIconMaxHeight)
		{
			yval= 0;
			b = 1;
			moneyIcon.color = new Color(1, 1, 1, 0);
			moneyIcon.transform.localPosition = originMoneyPos;

			startMoneyAnimBool = false;
		}

	}
	
	/// <summary>
	/// A failure needs a game not yet cleared, a day count past clearReqDay and cash under
	/// clearCash. A clear needs cash of at least clearCash on or before clearReqDay, with no unpaid
	/// loan. The failure popup is raised again on every call while its condition holds.
	/// </summary>
	public void CheckClear()
	{
		// fail condition
		if (!gameCleared && TimeManager.Instance().gameDayRecord > clearReqDay && 
		    PublisherManager.Instance().myPub.cash < clearCash)
		{
			
			SoundManager.Instance().Play(SoundManager.Instance().gameoverEffect, false);
			SubWindow.Instance().PopupMsgGoToMain(gmstr[2]);
				
		}
		
		// clear Condition
		if (PublisherManager.Instance().myPub.cash >= clearCash && !gameCleared && TimeManager.Instance().gameDayRecord <= clearReqDay)
		{
			// Counts loans whose refunded flag is false. Any such loan blocks the clear and shows
			// the loan message instead, again on every call while cash stays at the goal.
			loanCount = 0;
			foreach (Loan loan in PublisherManager.Instance().myPub.loanList)
			{
				if (loan.refunded == false)
				{
					loanCount += 1;
				}
				Debug.Log("loanCount is " + loanCount);
			}
			
			if (loanCount == 0)
			{
				// Records are saved before gameCleared is set. The free version shows an ending
				// popup, while the full version pauses the SubWindow clock and plays the end
				// story.
				SetHighStatics();

				if (freeVersion)
				{
					SubWindow.Instance().PopupEnding(gmstr[3]);
				}
				else
				{
					SubWindow.Instance().pauseTime = true;
					StoryScript.Instance().ezEndStory();
				}

				SoundManager.Instance().Play(SoundManager.Instance().victoryEffect, false);
				// Setting this stops both the failure and the clear checks from running on later
				// calls.
				gameCleared = true;
				GotoMainBtn.SetActive(true);
			}
			else
			{
				SubWindow.Instance().PopupMsgFunc(gmstr[4]);
			}
			
		}
		
	}
	
	public void ReturnToMain()
	{
		// Reloads the current scene, so every scene object starts over, while static fields such
		// as gmstr, nowload and SavebyBtn keep their values.
		Application.LoadLevel(Application.loadedLevel);
	}
	
	/// <summary>
	/// Stops and destroys every object tagged "soundfx", switches to MainMenu (which resets the
	/// score to 0), restarts background music, and clears startPressed so StartGame can run again.
	/// </summary>
	public void ReturnToMain2()
	{
		GameObject[] soundfxs = GameObject.FindGameObjectsWithTag("soundfx");
		foreach(GameObject o in soundfxs)
		{
			o.GetComponent<AudioSource>().Stop();
			Destroy(o);
		}
		ChangeGameState(GameState.MainMenu);
		StartCoroutine(SoundManager.Instance().PlayNextBGM());
		startPressed = false;
	}
	
	/// <summary>
	/// A normal start disables the book-making lines and runs the story from the beginning. With
	/// fastStart the story panel is hidden and the story moves straight to its next part.
	/// </summary>
	public void StartGame()
	{
		if(!startPressed)
		{
			startPressed = true;
			TurnOffGUI();
			if (!fastStart)
			{
				BookMakeLine.Instance().DisableAll();
				StoryScript.Instance().StartStory();
			}
			else
			{
				StoryScript.Instance().storyPanelManager.SetActive(false);
				StoryScript.Instance().NextPart();
			}
			SoundManager.Instance().Play(SoundManager.Instance().generalBtnEffect, false);
		}
	}
	
	public void TurnOnEzStatus()
	{
		ezStatusWin.SetActive(true);
	}
	
	public void TurnOffEzStatus()
	{
		ezStatusWin.SetActive(false);
	}
	
	/// <summary>
	/// Widens to long and uses the long overload, so int and long amounts format the same way.
	/// </summary>
	public string ReturnAllStr(int amt)
	{
		long tempLA = amt;
		return ReturnAllStr(tempLA);
	}

	/// <summary>
	/// Splits an amount into 억 (100,000,000) and 만 (10,000) parts using the unit words in gmstr[5]
	/// and gmstr[6], keeping zero parts and the remainder. For example, 1,234,567,890 gives "12억
	/// 3456만 7890" and 50,000 gives "5만 0". The branch depends on the character count, so -1234 has
	/// five characters and gives "0만 -1234".
	/// </summary>
	public string ReturnAllStr(long amt)
	{
		string str = amt.ToString();
		if (str.Length >= 9)
		{
			long temp1 = amt / 100000000;
			bill = temp1.ToString() + gmstr[5] + " ";
			long remain1 = amt - (temp1 * 100000000);
			long temp2 = remain1 / 10000;
			mill = temp2.ToString() + gmstr[6] + " ";

			long remain2 = remain1 - (temp2 * 10000);
			remain = remain2.ToString();

			str = bill + mill + remain;
		}
		else if (str.Length < 9 && str.Length >= 5)
		{
			long temp2 = amt / 10000;
			mill = temp2.ToString() + gmstr[6] + " ";
			long remain2 = amt - (temp2 * 10000);
			remain = remain2.ToString();
			
			str = mill + remain;
		}
		else
		{
			str = amt.ToString();
		}
		return str;
	}
	
	/// <summary>
	/// The cast drops the fraction toward zero, so 9999.9 is formatted as 9999.
	/// </summary>
	public string ReturnSimpleStr(float amt)
	{
		long tempLA = (long)amt;
		return ReturnSimpleStr(tempLA);
	}

	public string ReturnSimpleStr(int amt)
	{
		long tempLA = amt;
		return ReturnSimpleStr(tempLA);
	}

	//소숫점없이 리턴
	public string ReturnSimpleStr(long amt)
	{
		// The English check reads the Localizatron language, not the lang field. English amounts
		// are divided by dollarRate with integer division and then comma-separated, so 25,000,000
		// at rate 1000 gives "$25,000". Other languages show only the 억 and 만 parts, dropping the
		// remainder and any zero part: 1,234,567,890 gives "12억 3456만", 123,456 gives "12만", and
		// clearCash gives "200억 " with a trailing space.
		if(Singleton<Localizatron>.Instance.GetCurrentLanguage() == "English")
		{
			long usdAmt = amt / dollarRate;
			return "$" + ReturnSimpleStrEng(usdAmt);
		}

		string str = amt.ToString();
		if (str.Length >= 9)
		{
			long temp1 = amt / 100000000;
			if (temp1 != 0)
			{
				bill2 = temp1.ToString() + gmstr[5] + " ";
			}
			else
			{
				bill2 = string.Empty;
			}
			long remain1 = amt - (temp1 * 100000000);
			long temp2 = remain1 / 10000;
			if (temp2 != 0)
			{
				mill2 = temp2.ToString() + gmstr[6];
			}
			else
			{
				mill2 = string.Empty;
			}
			
			str = bill2 + mill2;
		}
		else if (str.Length < 9 && str.Length >= 5)
		{
			long temp2 = amt / 10000;
			mill2 = temp2.ToString() + gmstr[6];
			str = mill2;
		}
		else
		{
			str = amt.ToString();
		}
		
		return str;
	}

	/// <summary>
	/// Inserts thousands separators from the right, up to three commas. For example, 1234567 gives
	/// "1,234,567". Only one comma is ever added in the first group, so twelve or more digits keep
	/// extra unsplit digits at the front.
	/// </summary>
	public string ReturnSimpleStrEng(long amt)
	{
		string str = amt.ToString();
		
		if (str.Length >= 10)
		{	
			str = str.Insert(str.Length-9, ",");
			str = str.Insert(str.Length-6, ",");
			str = str.Insert(str.Length-3, ",");
		}
		else if (str.Length >= 7)
		{
			str = str.Insert(str.Length-6, ",");
			str = str.Insert(str.Length-3, ",");
		}
		else if (str.Length >= 4)
		{
			str = str.Insert(str.Length-3, ",");
		}
		
		return str;
	}

	/// <summary>
	/// Refreshes every status text each Playing frame from PublisherManager and TimeManager, and
	/// also stores the formatted cash in myPub.cashStr. The AM or PM label follows
	/// TimeManager.gameMorningFlag, and both branches of the NowWorkTime test write the same texts.
	/// </summary>
	public void UpdateEzStatus()
	{		
		tStr = ReturnSimpleStr(PublisherManager.Instance().myPub.cash);
		tStr2 = ReturnSimpleStr(PublisherManager.Instance().myPub.monthlyCost);
		
		PublisherManager.Instance().myPub.cashStr = tStr;

		cashText.text = tStr;
		monthText.text = TimeManager.Instance().gameMonth.ToString();
		dayText.text = TimeManager.Instance().gameDay.ToString();
		if (TimeManager.Instance().NowWorkTime)
		{	
			hourText.text = TimeManager.Instance().gameHour.ToString();
			
			if (TimeManager.gameMorningFlag)
			{
				timeTitleText.text = "Time    :    AM  ";
			}
			else
			{
				timeTitleText.text = "Time    :    PM  ";
			}
		}
		else
		{
			hourText.text = TimeManager.Instance().gameHour.ToString();
			
			if (TimeManager.gameMorningFlag)
			{
				timeTitleText.text = "Time    :    AM  ";
			}
			else
			{
				timeTitleText.text = "Time    :    PM  ";
			}
		}
		
		booknumText.text = PublisherManager.Instance().myPub.bookNum.ToString();
		fameText.text = PublisherManager.Instance().myPub.Fame.ToString();
		maniaText.text = PublisherManager.Instance().myPub.mania.ToString();
		monthcostText.text = tStr2;
	}
	
	public void TurnOnGUI()
	{
		statusWin.SetActive(true);
		TurnOnEzStatus();
		officeWin.SetActive(true);
		mainBtns.SetActive(true);
	}
	
	/// <summary>
	/// Hides the status, office and main-button panels. Start calls it so none of them shows on the
	/// title screen, and StartGame calls it again before the story.
	/// </summary>
	public void TurnOffGUI()
	{
		statusWin.SetActive(false);
		TurnOffEzStatus();
		officeWin.SetActive(false);
		mainBtns.SetActive(false);
	}

	/// <summary>
	/// Coroutine that only waits 1.5 seconds and then ends.
	/// </summary>
	public IEnumerator DeactivateTitle()
	{
		yield return new WaitForSeconds(1.5f);
	}

	/// <summary>
	/// Runs after a save is restored. It hides the story panel, clears nowload, enters play through
	/// SGame and only then restores the book-making lines' state, after SGame has enabled all of
	/// them.
	/// </summary>
	public void OnDeserialized( )
	{
		StoryScript.Instance().storyPanelManager.SetActive(false);
		nowload = false;
		SGame();
		Debug.Log("GM's OnDeserialized called");

		BookMakeLine.Instance().LoadState();
	}

	/// <summary>
	/// Enters play: it shows the GUI, reloads out-of-print rights, closes the title window if it is
	/// open, hides the go-to-main button, switches to Playing at normal time scale, enables the
	/// book lines and starts the music and the right-side UI move.
	/// </summary>
	public void SGame()
	{
		TurnOnGUI();

		// check out-of-print deal right
		CheckInventory();

		if(UIManager.Instance.titleWindow.IsVisible)
		{
			UIManager.Instance.titleWindow.Toggle();
		}

		GotoMainBtn.SetActive(false);
		ChangeGameState(GameState.Playing);
		
		BookMakeLine.Instance().EnableAll();

		StartCoroutine(SoundManager.Instance().PlayNextBGM());
		StartCoroutine(UIManager.Instance.MoveBackRight());

		
		// First Running
		if (showTutCheck)
		{
			// Writing 0 here makes the SetToInitial call below set firstRunning to true.
			PlayerPrefs.SetInt("First Run", 0);
		}
		SetToInitial();
		Debug.Log("GM's SGame called");
	}


	/// <summary>
	/// Reads the key "First Run": a value of 0 gives firstRunning true and any other value gives
	/// false. With no key, firstRunning is true and the key is written as 1, so the next read gives
	/// false.
	/// </summary>
	public void SetToInitial()
	{
		if (PlayerPrefs.HasKey("First Run"))
		{
			if (PlayerPrefs.GetInt("First Run") == 0)
			{
				firstRunning = true; // tutorial done
			}
			else
			{
				firstRunning = false; // tutorial not done
			}
		}
		else
		{
			firstRunning = true;
			PlayerPrefs.SetInt("First Run", 1);
		}
	}

	/// <summary>
	/// Shakes the fax object by faxMoveVal and plays the fax sound. A development key also triggers
	/// it.
	/// </summary>
	public void OrderRecEffect()
	{
		Shake.Do(faxObj, faxMoveVal, 6f, 1.6f, 0f, null, null);
		SoundManager.Instance().Play(SoundManager.Instance().faxEffect, false);
	}

	public void SaveGame()
	{
	}

	public void LoadGame()
	{
	}

	/// <summary>
	/// Compares this run with the stored bests and writes any better value to PlayerPrefs. A best
	/// of 0 counts as no record, so the first clear writes all four. Fastest day needs a smaller
	/// day count and the others a larger value, and only a new fastest day posts a message, in
	/// Korean or English.
	/// </summary>
	public void SetHighStatics()
	{
		dayToEnd = TimeManager.Instance().gameDayRecord;
		if (dayToEnd < fastestDayToEnd || fastestDayToEnd == 0)
		{
			fastestDayToEnd = dayToEnd;
			PlayerPrefs.SetInt("Fastest Day", dayToEnd);		
			if(lang == Language.Korean)
			{
				MsgWindow.SystemMsg(dayToEnd.ToString() + gmstr[7], msgType.news);
			}
			else if (lang == Language.English)
			{
				MsgWindow.SystemMsg("You cleared the game in " + dayToEnd + " days! This is a new record!", msgType.news);
			}
		}

		if (PublisherManager.Instance().myPub.bookSaleUntilNow > highTotalSales || highTotalSales == 0)
		{
			highTotalSales = PublisherManager.Instance().myPub.bookSaleUntilNow;
			PlayerPrefs.SetInt("Highest Book Sale", PublisherManager.Instance().myPub.bookSaleUntilNow);
			Debug.Log("bookSaleUntilNow record! " + PublisherManager.Instance().myPub.bookSaleUntilNow);
		}

		if (PublisherManager.Instance().myPub.Fame > highFame || highFame == 0)
		{
			highFame = PublisherManager.Instance().myPub.Fame;
			PlayerPrefs.SetInt("Highest Fame", PublisherManager.Instance().myPub.Fame);
			Debug.Log("high fame record! " + PublisherManager.Instance().myPub.Fame);
		}

		if (PublisherManager.Instance().myPub.mania > highMania || highMania == 0)
		{
			highMania = PublisherManager.Instance().myPub.mania;
			PlayerPrefs.SetInt("Highest Mania", PublisherManager.Instance().myPub.mania);
			Debug.Log("high mania record! " + PublisherManager.Instance().myPub.mania);
		}
	}

	/// <summary>
	/// Fills each best field from PlayerPrefs when its key exists; a missing key leaves the
	/// Inspector value.
	/// </summary>
	public void LoadHighStatics()
	{
		if(PlayerPrefs.HasKey("Fastest Day"))
		{
			fastestDayToEnd = PlayerPrefs.GetInt("Fastest Day");
		}
		

		if(PlayerPrefs.HasKey("Highest Book Sale"))
		{
			highTotalSales = PlayerPrefs.GetInt("Highest Book Sale");
		}


		if(PlayerPrefs.HasKey("Highest Fame"))
		{
			highFame = PlayerPrefs.GetInt("Highest Fame");
		}


		if(PlayerPrefs.HasKey("Highest Mania"))
		{
			highMania = PlayerPrefs.GetInt("Highest Mania");
		}
	}

	public void GameReset()
	{
	}


	// Update is called once per frame
	void Update()
	{
		//mobile back to main button
		if(Application.platform == RuntimePlatform.Android)
		{
			// On Android the back button arrives as Escape and opens the quit prompt with
			// gmstr[8].
			if (Input.GetKeyDown(KeyCode.Escape)) 
			{
				SubWindow.Instance().PopupMsgQuit(gmstr[8]);
			}
			if (Input.GetKey(KeyCode.Menu)) 
			{
			}
		}
		
		// Runs before the state switch, so the money animation also plays outside Playing. When
		// paused, timeScale 0 makes deltaTime 0 and the icon holds still.
		if (startMoneyAnimBool)
		{
			ShowMoneyAnim();
		}


		
		// Development keys, active only with nowDevelop set. They trigger effects, change cash,
		// days, fame, mania-related data and stock, and log internal values.
		if (nowDevelop)
		{
			//show animation
			if (Input.GetKeyDown("a"))
			{
				startMoneyAnimBool = true;
			}
			
			if (Input.GetKeyDown("s"))
			{
				OrderRecEffect();
			}
			
			if (Input.GetKeyDown("["))
			{
				// Logs each day and its sales for the book at index 1 of bookList.
				foreach(int key in PublisherManager.Instance().myPub.bookList[1].DailySalesBS.Keys)
				{
					Debug.Log("day " + key + " / sales " + PublisherManager.Instance().myPub.bookList[1].DailySalesBS[key]);
				}
			}
			
			if (Input.GetKeyDown("d"))
			{
				ReturnToMain();
			}
			
			if (Input.GetKeyDown("f"))
			{
				Book tempBook = new Book();
				tempBook.Name = "Test Book";
				BookMakeLine.Instance().StartMakeR(3, tempBook, "new", 10000);
			}
			if (Input.GetKeyDown("g"))
			{
				BookMakeLine.Instance().IncreaseLine();
			}
			
			if (Input.GetKeyDown("t"))
			{
			}
			
			if (Input.GetKeyDown("y"))
			{
			}
			
			
			if (Input.GetKeyDown("h"))
			{
				// Sets the day counter to testDay, which is 43 by default.
				TimeManager.Instance().gameDayRecord = testDay;
			}
			
			if (Input.GetKeyDown("q"))
			{
				PublisherManager.Instance().myPub.cash += 10000000;
			}
			
			if (Input.GetKeyDown("w"))
			{
				PublisherManager.Instance().myPub.cash += 10000000000;
			}
			
			if (Input.GetKeyDown("e"))
			{
				SubWindow2.Instance().fundBool[0] = true;
				SubWindow2.Instance().fundBool[1] = true;
				SubWindow2.Instance().fundBool[2] = true;
				SubWindow2.Instance().fundBool[3] = true;
			}
			
			if (Input.GetKeyDown("r"))
			{
				RewardAchieve(0);
			}
			
			if (Input.GetKeyDown("j"))
			{
				TimeManager.Instance().royaltyTest(rtest1, rtest2, rtest3);
			}
			
			if (Input.GetKeyDown("k"))
			{
			}
			
			if (Input.GetKeyDown("l"))
			{
			}
			
			if (Input.GetKeyDown("u"))
			{
				Debug.Log(State);
				Debug.Log("subwindow1's pub cash is " + SubWindow.Instance().pub.cash);				
				Debug.Log("subwindow2's pub cash is " + SubWindow2.Instance().pub.cash);
				Debug.Log("publishermanager's pub cash is " + PublisherManager.Instance().myPub.cash);
			}
			
			if (Input.GetKeyDown("i"))
			{
				PublisherManager.Instance().myPub.cash -= 10000000;
			}
			
			if (Input.GetKeyDown("o"))
			{
				HelpScript.Instance().ToggleHelp();
			}
			
			if (Input.GetKeyDown("p"))
			{
				TimeManager.Instance().gameMonth += 1;
			}
			
			if (Input.GetKeyDown("z"))
			{
				TimeManager.Instance().gameDay += 1;
			}
			
			if (Input.GetKeyDown("x"))
			{
				startMoneyAnimBool = true;
			}
			
			if (Input.GetKeyDown("c"))
			{
				PublisherManager.Instance().myPub.Fame += 1000;
			}
			
			if (Input.GetKeyDown("v"))
			{
				PublisherManager.Instance().myPub.bookList[0].pubRecOrder += 500000;
			}
			
			if (Input.GetKeyDown("b"))
			{
				PublisherManager.Instance().myPub.bookList[0].publisherStock += 1000000;
			}

			if (Input.GetKeyDown("n"))
			{
				Debug.Log("pub's total ads are " + PublisherManager.Instance().myPub.totalAdsCur);
			}
			
			if (Input.GetKeyDown("m"))
			{

			}
		}

		// Only Playing advances the game clock, status texts and character animation each frame.
		// GameClear adds frame time to EndTime, and the other states do no per-frame work.
		if (State == GameState.Starting)
		{
			// do nothing
		}
		else if (State == GameState.Playing)
		{
			TimeManager.Instance().UpdateTime();
			UpdateEzStatus();		
			UpdatePlayerAnim();
		}
		else if (State == GameState.Paused)
		{
			// do nothing at this state
		}
		else if (State == GameState.GameOver ||
		         State == GameState.GameClear)
		{
			if (State == GameState.GameOver)
			{
				// do nothing at this state
			}
			
			if (State == GameState.GameClear)
			{
				EndTime += Time.deltaTime;
			}
			
			if (State == GameState.GameOver)
			{
				// do nothing at this state
			}
		}
		else
		{
		}
	}

	/// <summary>
	/// Returns the GameManager set in Awake; before any Awake has run it is null.
	/// </summary>
	public static GameManager Instance()
	{
		return instance;
	}

	/// <summary>
	/// Applies the side effect of the new state before storing it. MainMenu resets the score to 0,
	/// Starting and Playing set timeScale to 1, and Paused sets it to 0, which freezes scaled time.
	/// GameOver and GameClear leave timeScale as it was.
	/// </summary>
	public void ChangeGameState(GameState S)
	{
		switch (S)
		{
		case (GameState.MainMenu):
			ScoreManager.Instance().SetScore(0);
			break;
		case (GameState.Starting):
			Time.timeScale = 1.00f;
			break;
		case (GameState.Playing):
			Time.timeScale = 1.00f;
			break;
		case (GameState.GameOver):
			break;
		case (GameState.GameClear):
			break;
		case (GameState.Paused):
			Time.timeScale = 0.00f;
			break;
		}
		State = S;
	}

	public GameState GetGameState()
	{
		return this.State;
	}

	public void PauseGame()
	{
		ChangeGameState(GameState.Paused);
	}

	/// <summary>
	/// Always returns to Playing, whatever state was active before the pause.
	/// </summary>
	public void ResumeGame()
	{
		ChangeGameState(GameState.Playing);
	}

	/// <summary>
	/// When the sprite's rect width differs from its texture's width, as with a sprite cut from a
	/// larger sheet, its textureRect pixels are copied into a new texture, with each rect value
	/// rounded up. Otherwise, or when the copy throws (for example on a texture that is not
	/// readable), the whole source texture is returned. Only width is compared, so a full-width
	/// sprite of smaller height also returns the whole texture.
	/// </summary>
	public Texture2D ConvertSpriteToTexture(Sprite sprite)
	{
		try
		{
			if (sprite.rect.width != sprite.texture.width)
			{
				Texture2D newText = new Texture2D((int)Math.Ceiling(sprite.textureRect.width), (int)Math.Ceiling(sprite.textureRect.height));
				Color[] oldColors = sprite.texture.GetPixels((int)Math.Ceiling(sprite.textureRect.x),
				                                             (int)Math.Ceiling(sprite.textureRect.y),
				                                             (int)Math.Ceiling(sprite.textureRect.width),
				                                             (int)Math.Ceiling(sprite.textureRect.height));
				newText.SetPixels(oldColors);
				newText.Apply();

				return newText;
			}
			else
				return sprite.texture;
		}
		catch
		{
			return sprite.texture;
		}
	}

	/// <summary>
	/// Does nothing in the free version. Each goal fires once, because its flag is set before
	/// RewardAchieve runs. Goals 0 to 3 compare total sales with achieveInt times 10,000 (so 5
	/// means 50,000 books), goals 4 to 7 compare mania with achieveInt directly, goals 8 to 11 look
	/// for any single book whose salesVol reaches achieveInt times 10,000, and goals 12 to 14 need
	/// a cash level by a day limit. Several goals can fire in one call, each with its own popup.
	/// </summary>
	public void CheckAchieve()
	{
		// general achievements
		// total sales vol
		if (freeVersion)
		{
			return;
		}

		if (achieveBool[0] == false
		    && PublisherManager.Instance().myPub.bookSaleUntilNow >= achieveInt[0] * 10000)
		{
			achieveBool[0] = true;
			RewardAchieve(0);
		}

		if (achieveBool[1] == false
		    && PublisherManager.Instance().myPub.bookSaleUntilNow >= achieveInt[1] * 10000)
		{
			achieveBool[1] = true;
			RewardAchieve(1);
		}
		
		if (achieveBool[2] == false
		    && PublisherManager.Instance().myPub.bookSaleUntilNow >= achieveInt[2] * 10000)
		{
			achieveBool[2] = true;
			RewardAchieve(2);
		}
		
		if (achieveBool[3] == false
		    && PublisherManager.Instance().myPub.bookSaleUntilNow >= achieveInt[3] * 10000)
		{
			achieveBool[3] = true;
			RewardAchieve(3);
		}

		// mania (10mania) (1색)
		if (achieveBool[4] == false
		    && PublisherManager.Instance().myPub.mania >= achieveInt[4])
		{
			achieveBool[4] = true;
			RewardAchieve(4);
		}

		if (achieveBool[5] == false
		    && PublisherManager.Instance().myPub.mania >= achieveInt[5])
		{
			achieveBool[5] = true;
			RewardAchieve(5);
		}

		if (achieveBool[6] == false
		    && PublisherManager.Instance().myPub.mania >= achieveInt[6])
		{
			achieveBool[6] = true;
			RewardAchieve(6);
		}

		if (achieveBool[7] == false
		    && PublisherManager.Instance().myPub.mania >= achieveInt[7])
		{
			achieveBool[7] = true;
			RewardAchieve(7);
		}

		// book sales (10000) (1색)
		if (achieveBool[8] == false)
		{
			foreach(Book tempBook in PublisherManager.Instance().myPub.bookList)
			{
				// Stops at the first qualifying book so the reward is granted only once.
				if (tempBook.salesVol >= achieveInt[8] * 10000)
				{
					achieveBool[8] = true;
					RewardAchieve(8);
					break;
				}
			}
		}

		// book sales (100,000)
		if (achieveBool[9] == false)
		{
			foreach(Book tempBook in PublisherManager.Instance().myPub.bookList)
			{
				if (tempBook.salesVol >= achieveInt[9] * 10000)
				{
					achieveBool[9] = true;
					RewardAchieve(9);
					break;
				}
			}
		}

		// book sales (1000,000)
		if (achieveBool[10] == false)
		{
			foreach(Book tempBook in PublisherManager.Instance().myPub.bookList)
			{
				if (tempBook.salesVol >= achieveInt[10] * 10000)
				{
					achieveBool[10] = true;
					RewardAchieve(10);
					break;

				}
			}
		}

		// book sales (10000,000)
		if (achieveBool[11] == false)
		{
			foreach(Book tempBook in PublisherManager.Instance().myPub.bookList)
			{
				if (tempBook.salesVol >= achieveInt[11] * 10000)
				{
					achieveBool[11] = true;
					RewardAchieve(11);
					break;
				}
			}
		}

		// cash 1억 (50)
		if (achieveBool[12] == false
		    && TimeManager.Instance().gameDayRecord <= 50
		    && PublisherManager.Instance().myPub.cash >= 100000000)
		{
			achieveBool[12] = true;
			RewardAchieve(12);
		}

		// cash 10억 (100)
		if (achieveBool[13] == false
		    && TimeManager.Instance().gameDayRecord <= 100
		    && PublisherManager.Instance().myPub.cash >= 1000000000)
		{
			achieveBool[13] = true;
			RewardAchieve(13);
		}

		// cash 100억 (200)
		if (achieveBool[14] == false
		    && TimeManager.Instance().gameDayRecord <= 200
		    && PublisherManager.Instance().myPub.cash >= clearCash
		    && PublisherManager.Instance().myPub.loanList.Count == 0)
		{
			achieveBool[14] = true;
			RewardAchieve(14);
		}
		
	}

	/// <summary>
	/// Plays the reward sound, applies the reward for goal num from rewardInt[num] and shows a
	/// Korean or English popup built with achieveInt[num]. Fame rises for 0, 4 and 10, the staff
	/// limit for 1, cash for 2, 5, 8 and 12, mania for 9, and every book's ad index for 6 and 13.
	/// Goals 3, 7, 11 and 14 give a badge message only. For other languages the reward is still
	/// applied but no popup appears, and a num outside 0 to 14 only plays the sound.
	/// </summary>
	public void RewardAchieve(int num)
	{
		SoundManager.Instance().Play(SoundManager.Instance().rewardAchieveEffect, false);
		switch(num)
		{
			// achievement : reach fame 
			case 0:
				PublisherManager.Instance().myPub.Fame += rewardInt[num];
				if (lang == Language.Korean)
				{
					sub.PopupMsgFunc("총 판매량 " + achieveInt[num] + "만권을 달성했습니다! 보상으로 출판사 명성치가 " + rewardInt[num] + " 증가했습니다.");
				}
				else if (lang == Language.English)
				{
					sub.PopupMsgFunc("You achieved a total sales volume of " + achieveInt[num] + " ten thousand! Your fame has increased by " + rewardInt[num] + " as a reward.");
				}
				break;

			// achievement : reach staff limit
			case 1:
				PublisherManager.Instance().myPub.staffLimit += rewardInt[num];
				if (lang == Language.Korean)
				{
					sub.PopupMsgFunc("총 판매량 " + achieveInt[num] + "만권을 달성했습니다! 보상으로 최대고용가능 직원수가 " + rewardInt[num] + " 증가했습니다.");
				}
				else if (lang == Language.English)
				{
					sub.PopupMsgFunc("You achieved a total sales volume of " + achieveInt[num] + " ten thousand! Your staff limit has increased by " + rewardInt[num] + " as a reward.");
				}
				break;

			// achievement : get cash
			case 2:
				PublisherManager.Instance().myPub.cash += rewardInt[num];
				if (lang == Language.Korean)
				{
					// Cash rewards are formatted through ReturnSimpleStr, so English text shows
					// them in dollars after division by dollarRate.
					sub.PopupMsgFunc("총 판매량 " + achieveInt[num] + "만권을 달성했습니다! 보상으로 자산이 " + ReturnSimpleStr(rewardInt[num]) + "원 증가했습니다.");
				}
				else if (lang == Language.English)
				{
					sub.PopupMsgFunc("You achieved a total sales volume of " + achieveInt[num] + " ten thousand! You earned " + ReturnSimpleStr(rewardInt[num]) + " as a reward.");
				}
				break;

			// trophy reward 1
			case 3:
				if (lang == Language.Korean)
				{
					sub.PopupMsgFunc("총 판매량 " + achieveInt[num] + "만권을 달성했습니다! 보상으로 트로피 배지를 획득했습니다.");
				}
				else if (lang == Language.English)
				{
					sub.PopupMsgFunc("You achieved a total sales volume of " + achieveInt[num] + " ten thousand! You earned a trophy badge as a reward.");
				}
				break;

			// achievement :maina
			case 4:
				PublisherManager.Instance().myPub.Fame += rewardInt[num];
				if (lang == Language.Korean)
				{
					sub.PopupMsgFunc("매니아수 " + achieveInt[num] + "명을 달성했습니다! 보상으로 출판사 명성치가 " + rewardInt[num] + " 증가했습니다.");
				}
				else if (lang == Language.English)
				{
					sub.PopupMsgFunc("You achieved " + achieveInt[num] + " mania. Your fame increased by " + rewardInt[num] + " as a reward.");
				}
				break;
				
			// achievement :maina cash
			case 5:
				PublisherManager.Instance().myPub.cash += rewardInt[num];
				if (lang == Language.Korean)
				{
					sub.PopupMsgFunc("매니아수 " + achieveInt[num] + "명을 달성했습니다! 보상으로 자산이 " + ReturnSimpleStr(rewardInt[num]) + "원 증가했습니다.");
				}
				else if (lang == Language.English)
				{
					sub.PopupMsgFunc("You achieved " + achieveInt[num]  + " mania. You earned " + ReturnSimpleStr(rewardInt[num]) + " as a reward.");
				}
				break;
				
			// achievement :maina adindex to all books
			case 6:
				foreach(Book tempBook in PublisherManager.Instance().myPub.bookList)
				{
					tempBook.adsIndex += rewardInt[num];
				}
				if (lang == Language.Korean)
				{
					sub.PopupMsgFunc("매니아수 " + achieveInt[num] + "명을 달성했습니다! 보상으로 모든 책의 광고지수가 " + rewardInt[num] + " 증가했습니다.");
				}
				else if (lang == Language.English)
				{
					sub.PopupMsgFunc("You achieved " + achieveInt[num]  + " mania. Ad index of all books increased by " + rewardInt[num] + " as a reward.");
				}
				break;
				
			// trophy reward 2
			case 7:
				if (lang == Language.Korean)
				{
					sub.PopupMsgFunc("매니아수 " + achieveInt[num] + "명을 달성했습니다! 보상으로 매니아 배지를 획득했습니다.");
				}
				else if (lang == Language.English)
				{
					sub.PopupMsgFunc("You achieved " + achieveInt[num]  + " mania. You earned the mania badge as a reward.");
				}
				break;

			// achievement : cash
			case 8:
				PublisherManager.Instance().myPub.cash += rewardInt[num];
				if (lang == Language.Korean)
				{
					sub.PopupMsgFunc("책 1권의 판매량 " + achieveInt[num] + "만권을 달성했습니다! 보상으로 자산이 " + ReturnSimpleStr(rewardInt[num]) + "원 증가했습니다.");
				}
				else if (lang == Language.English)
				{
					sub.PopupMsgFunc("You achieved a sales volume of " + achieveInt[num] + " ten thousand for one book! You earned " + ReturnSimpleStr(rewardInt[num]) + " as a reward.");
				}
				break;

			// achievement : mania
			case 9:
				PublisherManager.Instance().myPub.mania += rewardInt[num];
				if (lang == Language.Korean)
				{
					sub.PopupMsgFunc("책 1권의 판매량 " + achieveInt[num] + "만권을 달성했습니다! 보상으로 매니아수가 " + rewardInt[num] + "명 증가했습니다.");
				}
				else if (lang == Language.English)
				{
					sub.PopupMsgFunc("You achieved a sales volume of " + achieveInt[num] + " ten thousand for one book! Your mania increased by " + rewardInt[num] + " as a reward.");
				}
				break;

			// achievement : fame
			case 10:
				PublisherManager.Instance().myPub.Fame += rewardInt[num];
				if (lang == Language.Korean)
				{
					sub.PopupMsgFunc("책 1권의 판매량 " + achieveInt[num] + "만권을 달성했습니다! 보상으로 출판사 명성치가 " + rewardInt[num] + " 증가했습니다.");
				}
				else if (lang == Language.English)
				{
					sub.PopupMsgFunc("You achieved a sales volume of " + achieveInt[num] + " ten thousand for one book! Your fame increased by " + rewardInt[num] + " as a reward.");
				}
				break;

			// medal reward 1
			case 11:
				if (lang == Language.Korean)
				{
					sub.PopupMsgFunc("책 1권의 판매량 " + achieveInt[num] + "만권을 달성했습니다! 보상으로 스타 배지를 획득했습니다.");
				}
				else if (lang == Language.English)
				{
					sub.PopupMsgFunc("You achieved a sales volume of " + achieveInt[num]  + " ten thousand for one book! You earned the star badge as a reward.");
				}
				break;

			// achievment : cash 1억 in 50 days
			case 12:
				PublisherManager.Instance().myPub.cash += rewardInt[num];
				if (lang == Language.Korean)
				{
					sub.PopupMsgFunc("" + achieveInt[num] + "일 내에 자산 1억원을 달성했습니다! 보상으로 자산이 " + ReturnSimpleStr(rewardInt[num]) + "원 증가했습니다.");
				}
				else if (lang == Language.English)
				{
					// The dollar figures written into the English texts match the won goals at a
					// rate of 1000: 100,000,000 divided by 1000 gives 100,000.
					sub.PopupMsgFunc("You earned $100,000 within " + achieveInt[num] + " days! You received " + ReturnSimpleStr(rewardInt[num]) + " as a reward.");
				}
				break;
			
			// achievment : cash 10억 in 100 days
			case 13:
				foreach(Book tempBook in PublisherManager.Instance().myPub.bookList)
				{
					tempBook.adsIndex += rewardInt[num];
				}
				if (lang == Language.Korean)
				{
					sub.PopupMsgFunc("" + achieveInt[num] + "일 내에 자산 10억원을 달성했습니다! 보상으로 모든 책의 광고지수가 " + rewardInt[num] + " 증가했습니다.");
				}
				else if (lang == Language.English)
				{
					sub.PopupMsgFunc("You earned $1,000,000 within " + achieveInt[num] + " days! Ad index of all books increased by " + rewardInt[num] + " as a reward.");
				}
				break;


			// trophy reward 3
			case 14:
				if (lang == Language.Korean)
				{
					sub.PopupMsgFunc("" + achieveInt[num] + "일 내에 자산 100억원을 달성했습니다! 보상으로 정복자 배지를 획득했습니다.");
				}
				else if (lang == Language.English)
				{
					sub.PopupMsgFunc("You earned $10,000,000 within " + achieveInt[num] + " days! You earned the conqueror badge as a reward.");
				}
				break;
		}
	}
}
