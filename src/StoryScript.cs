/*
 * Runs the opening story, the tutorial pages and the goal-reached ending, showing Korean or
 * English text based on the current language. StartStory opens the story panel at page 0, and the
 * next and previous buttons move curStoryTextNum through the pages. Finishing or skipping the
 * story calls NextPart, which closes the panel, starts the game through GameManager and, unless
 * fastStart is set, opens the tutorial. The tutorial pages through tutoMsgNum in the same way and
 * clears sub.nowTuto when it closes. Awake keeps one instance in a static field, and Start caches
 * sub, so methods that use sub depend on Start having run.
 */
using UnityEngine;
using UnityEngine.UI;

public class StoryScript : MonoBehaviour
{
	private static StoryScript instance; //단일화를 위한 instance 객체
    public AudioClip sound;
    public GUISkin gskin;

    public GUIStyle storyStyle1;
    public Text storyText;
    public int curStoryTextNum = 0;

    public MsgBoxClass tutoMsgBox;

    /// <summary>
    /// Four Korean story pages, indexed by curStoryTextNum. StoryNextBtn takes its last-page test
    /// from this array's length for both languages, so sStrEng must hold the same number of pages.
    /// </summary>
    private string[] sStr = new string[]
    {
    	 "<color=#FFFFFF>주인공은 10대의 어린 소녀다.\n힘든 가정 현실과 경쟁만 강요하는 학교교육에 진절머리가 난다. 그렇게 열심히 공부해도 늘 수중엔 돈이 부족하고 현실은 힘들게만 느껴진다.\n그런 소녀에게 유일한 안식처는 책이었다. 지옥과도 같은 현실에서 벗어나 책을 통해 다른 세계를 엿보는 것은 늘 즐거움이었다. 그러면 부모님은 항상 닦달하기만 했다. 국영수 입시공부 책을 봐야지 지금 무슨 책을 보고 있냐는 식이었다.</color>",

         "<color=#FFFFFF>그리고 평소에 마음을 두고 있던 남자친구는 자신에게 눈길도 주지 않는다. 더 예쁘고 잘난 여자에게만 마음을 쏟고 있다. \n소녀도 이쁘게 꾸미고 싶고 하지만, 거기에도 돈이 든다. \n\n그러던 어느날 갑자기 부모님이 돌아가셨다. 원래 가난했던 집안이라 남겨진 유산은 단지 500만원 뿐. 이제 소녀는 스스로 살아나가야 하는 입장이 됐다.</color>",

         "<color=#FFFFFF>드디어 소녀는 결심을 한다.</color>\n\n <color=#EDF720>그래 이대로 살수는 없다! \n내가 좋아하는 책으로 나는 2년 안에 성공할 것이다. \n그런데 지금까지는 책을 읽기만 했는데, 책을 만들려면 어떻게 해야 하는거지?'</color>\n\n<color=#FFFFFF>여러가지로 소녀의 머리는 복잡해져만 간다. </color>\n\n<color=#EDF720>'아 누가 좀 가르쳐 줬으면...</color>",

         "<color=#FFFFFF>하고 생각하는 그 찰나, 메이커의 음성이 들려온다.</color>\n\n<color=#53FF3B>(일어나라... 일어나라 소녀여. 네가 항상 힘들때마다 네 손에 쥐어진 이 단말기를 보렴. 이 단말기로 넌 누구보다 쉽게 책을 만들 수 있단다.)</color>\n\n<color=#FFFFFF>메이커의 특별한 도움으로 소녀는 이제 신화를 써내려가고자 한다. 부모님이 남기신 유산은 생활비를 제외한 여유자금 500만원. 소녀는 이 돈으로 출판업을 시작하게 된다. 소녀가 성공할지 여부는 당신 손에 달렸다.</color>"
    };

    /// <summary>
    /// Single ending text; ezEndStory reads only index 0, as it does for endStoryEng.
    /// </summary>
    private string[] endStory = new string[]
    {
         "<color=#FFFFFF>드디어 소녀는 목표를 달성했다.\n자신의 꿈을 이룬 소녀가 누릴 수 있는</color><color=#53FF3B>현실</color><color=#FFFFFF>이란 꿈을 비웃는 자들이 말하는 그런</color><color=#9C9600>현실</color><color=#FFFFFF>과 같은 단어를 쓰지만 의미는 완전히 달라졌다.\n늘어난 직원수를 감당하기 위하여 더 큰 새로운 사무실을 보러 역삼동에 들른 소녀에게 폰 메시지가 도착했다.</color>\n\n<color=#E4ED1F>'잘지내? 이번 주말에 같이 밥이나 먹을래?'</color>\n\n<color=#FFFFFF>예전에 마음에 두고 있던 남자애였다.이제 소녀는 마음만 먹으면 훨씬 더 잘난 남자와 사귈수 있는 지위에 올라서 있다. 이 애의 제안을 수락할 것인가?</color>"
    };

    private string[] endStoryEng = new string[]
    {
         "<color=#FFFFFF>Finally the girl achieved her goal.\nThe word</color> <color=#53FF3B>reality</color><color=#FFFFFF> enjoyed by the girl who achieved her dream is the same word as</color> <color=#9C9600>reality</color><color=#FFFFFF> used by those who neglect their dream, but the meaning is totally different.\nThe girl receives a text message while she is visiting the office agent to get a new, bigger office.</color>\n\n<color=#E4ED1F>'What's up? Would you like to eat dinner with me this weekend?'</color>\n\n<color=#FFFFFF>It is from the boy she liked before.Now the girl is on a level where she can meet any guy she chooses, even one more distinguished than this boy. Would you accept this boy's offer?</color>"
    };

    private string[] sStrEng = new string[]
    {
    	 "<color=#FFFFFF>The main character is a young teenage girl.\nShe comes from a poor family and her school life only creates competition among her classmates. She studied very hard but always felt the harsh reality of being poor.Books were her only resting place. Through books, she could escape the horrors of reality for another world.However, her parents always scolded her. They forced her to only read books relating to the subjects on the university entrance exam.</color>",

         "<color=#FFFFFF>In addition, the boy she liked didn't return the feeling.He was interested in a more beautiful and distinguished  girl.\nThe girl wanted to dress nice to impress him but had no money. \n\nOne day the girl's parents suddenly died, leaving behind only $5,000. The girl must now live alone and support herself.</color>",

         "<color=#FFFFFF>Finally she made up her mind.</color>\n\n <color=#EDF720>No it won't do.\nI will use my beloved books to succeed within 2 years.\nBut I have been a reader, how I can produce books?</color>\n\n<color=#FFFFFF>She can't think straight.</color>\n\n<color=#EDF720>Ah...I need a teacher...</color>",

         "<color=#FFFFFF>At that very moment, she hears the Maker's voice.</color>\n\n<color=#53FF3B>(Get up... Get up girl. Whenever you are in trouble look at the phone in your hand. With that phone, you can produce books more easily than anyone else.)</color>\n\n<color=#FFFFFF>With the special help of the Maker, the girl now wants to write her success story. The legacy her parents left is just $5,000. The girl uses the money to start a publishing business. Her success is in your hands.</color>"
    };
    private string[] sStrEngOld = new string[]
    {
    	 "<color=#FFFFFF>The main character is a young teenager girl.\nShe have been sick to poor home and school life that impose only competition with friends. She studied so hard but always feel short of money and felt reality was so hard.\nThe book was only resting place to her. Peeking another world by book so getting out of infernal reality was always pleasure. Then parents always grilled her. They imposed her to seeing book about the subjects of the entrance exam.</color>",

         "<color=#FFFFFF>And the boy she had in mind don't concern about her.He is concerned more beautiful and distinguished another girl.\nThe girl also want to dress up but it requires money. \n\nOne day suddenly parents died. Poor parents only left $5,000. Now the girl should be live alone.</color>",

         "<color=#FFFFFF>Finally she made up her mind.</color>\n\n <color=#EDF720>No it won't do.\nI will success within 2 years by my favorite books.\nBut I have been read only books, how I can produce book?</color>\n\n<color=#FFFFFF>She can't think straight.</color>\n\n<color=#EDF720>Ah,,,I need teaching...</color>",

         "<color=#FFFFFF>At the very moment, maker's voice is heard.</color>\n\n<color=#53FF3B>(Get up... Get up girl. Whenever you are in trouble see the phone in your hand. With that phone, you can produce book easily than anyone else.)</color>\n\n<color=#FFFFFF>With special help of maker, the girl now want to write the success story. Legacy parents left is just 5,000$. The girl now start publishing business with this money. Her success is up to your hand.</color>"
    };
	
    public float letterPauseTime = 0.2f;
    public float partInterval = 3f;
    private SubWindow sub;
    private GameManager gm;
    private bool partbool;
    private byte storyNum;
    private string storyLabel;
    private bool sbool;
    private bool onePartEnd; 

    public UIPanel endPanel;
    public SpriteText endStoryText;
    public GameObject nextButton;
    public GameObject skipButton;
    public GameObject[] storyPanels;
    private bool type2;
    /// <summary>
    /// Static flag that NextPart sets back to false once the story has been passed.
    /// </summary>
    public static bool nowStory;
    public GameObject eztutpanel;
    public GameObject storyPanelManager;
    public GameObject endStoryPM;

    /// <summary>
    /// Four Korean tutorial pages, indexed by tutoMsgNum. TutoNextBtn finds the last page from this
    /// array's length in either language, so TutMsgEng must stay the same length.
    /// </summary>
    string[] TutMsg = new string[]
		{
			"\n\n\n<color=#28FC5A>[튜토리얼]</color>\n\n이 게임의 목적은 18개월내에 위의 현금 자산을 200억원으로 불리는 것입니다. ", 
			"상태창의 월, 일, AM이 게임내의 현재 시간입니다. 시간은 자동으로 계속 흐르며, 게임의 저장은 10일마다 자동으로 됩니다.\n\n매 30일이 지날때마다 월별비용을 지불해야 합니다. 자산이 마이너스가 되지 않도록 주의해 주세요.",
            "<color=#28FC5A>[책만들기]</color>\n하단의 라인은 책을 만드는 메뉴입니다. 새 책을 만들거나 이미 보유하고 있는 책을 인쇄할 수 있습니다.\n\n<color=#28FC5A>[주문처리]</color>\n책을 출간한후 주문이 들어오면 배송을 해야 합니다. 옆의 팩스 아이콘을 터치하고 배송을 클릭하면 됩니다.",
            "<color=#28FC5A>[광고관리]</color>\n광고를 하면 책을 더욱 많이 팔 수 있습니다. 책의 장르에 맞는 광고를 선택하면 더욱 효과가 커집니다.\n\n더 자세한 내용은 헬프를 참고하세요. \n화면 가운데의 바를 클릭하여 책을 한권 만들면서 시작하면 됩니다."
    };

    string[] TutMsgEng = new string[]
		{
			"\n\n\n<color=#28FC5A>[Tutorial]</color>\n\nThis game's objective is make $20 million within 18 months.", 
			"The status window displays the current game time. Time passes automatically, with game saving automatically every tenth day.\n\nEvery 30 days, you should pay monthly cost. Be careful your funds do not become negative.",
            "<color=#28FC5A>[Producing book]</color>\nThe lines below are book production lines. You can produce a new book or reprint an already owned book.\n\n<color=#28FC5A>[Order processing]</color>\nAfter publishing a book, you should deliver the book when you have the orders. Touch the fax icon and then touch deliver.",
            "<color=#28FC5A>[Advertising]</color>\nYou can sell more books if you advertise. Choose the genre that matchs the book to increase the ad's effect.\n\nMore detailed info can be found in the help section.\nTouch the center bar to begin making a new book."
    };

    public int tutoMsgNum;
    public Text tutoText;

    public GameObject NewGameWin;

    /// <summary>
    /// When a second StoryScript wakes while another is registered, it destroys its own GameObject
    /// and returns, so the first instance stays in the static field.
    /// </summary>
    void Awake()
    {
    	if(instance != null && instance != this) 
    	{
    	    Destroy(gameObject);
    	    return;
    	}
    	instance = this;
    }

    public static StoryScript Instance()
    {
    	return instance;
    }

    /// <summary>
    /// Caches the SubWindow and GameManager instances and hides the ending panel at startup; the
    /// null check lets a scene without an ending panel still start.
    /// </summary>
    void Start ()
	{
		sub = SubWindow.Instance();
		gm = GameManager.Instance();

        if(endStoryPM != null)
            endStoryPM.SetActive(false);
	}
	
	void Update ()
	{
        
	}

    /// <summary>
    /// Shows the ending panel, plays its transition and fills in the text. This uses GameManager's
    /// lang enum instead of the Localizatron string that the story and tutorial use, so for any
    /// other language the previous text stays.
    /// </summary>
    public void ezEndStory()
    {
        endStoryPM.SetActive(true);

        endPanel.StartTransition(UIPanelManager.SHOW_MODE.BringInForward);

        if (GameManager.Instance().lang == Language.Korean)
            endStoryText.Text = endStory[0];
        else if (GameManager.Instance().lang == Language.English)
            endStoryText.Text = endStoryEng[0];
    }
    /// <summary>
    /// Closes the ending panel, lets game time run again on SubWindow and opens the ending popup
    /// with the translated "Achieved Goal" text.
    /// </summary>
    public void ezEndYesNoBtn()
    {
        endStoryPM.SetActive(false);
        SubWindow.Instance().pauseTime = false;
        SubWindow.Instance().PopupEnding(Singleton<Localizatron>.Instance.Translate("Achieved Goal"));
        
    }

    /// <summary>
    /// Activates the story panel, moves it to the local origin, toggles its widget open and shows
    /// the first page.
    /// </summary>
    public void StartStory()
    {
        storyPanelManager.SetActive(true);
        storyPanelManager.transform.localPosition = new Vector3(0f, 0f, 0f);
        storyPanelManager.GetComponent<Jallator.UIWidgets.UIWidget>().Toggle();
        SetStoryText(0);
    }

    /// <summary>
    /// Records the page and then sets the text, so curStoryTextNum changes even when the language
    /// is neither Korean nor English and the text is left as it was. num is not range-checked, and
    /// callers keep it between 0 and 3.
    /// </summary>
    public void SetStoryText(int num)
    {
        curStoryTextNum = num;
        if (Singleton<Localizatron>.Instance.GetCurrentLanguage() == "Korean")
        {       
            storyText.text = sStr[num];
        }
        else if (Singleton<Localizatron>.Instance.GetCurrentLanguage() == "English")
        {
            storyText.text = sStrEng[num];
        }
    }

    /// <summary>
    /// Skips every remaining page and goes straight to NextPart, whatever page is showing.
    /// </summary>
    public void StorySkipBtn()
    {
        SoundManager.Instance().Play(SoundManager.Instance().simpleBtnEffect, false);
        NextPart();
    }

    /// <summary>
    /// On the last page (index 3 of 4), Next ends the story through NextPart. Otherwise it moves
    /// forward one page, for example from 1 to 2.
    /// </summary>
    public void StoryNextBtn()
    {
        SoundManager.Instance().Play(SoundManager.Instance().simpleBtnEffect, false);

        if (curStoryTextNum == sStr.Length-1){
            NextPart();
        }
        else{
            curStoryTextNum++;
            SetStoryText(curStoryTextNum);
        }
    }

    /// <summary>
    /// Stops at page 0 with no wrap-around, so pressing Prev on the first page only plays the click
    /// sound.
    /// </summary>
    public void StoryPrevBtn()
    {
        SoundManager.Instance().Play(SoundManager.Instance().simpleBtnEffect, false);

        if(curStoryTextNum > 0)
        {
            curStoryTextNum--;
            SetStoryText(curStoryTextNum);
        }
    }

    public void OffStoryScene()
    {
        storyPanelManager.GetComponent<Jallator.UIWidgets.UIWidget>().Close();
    }

    public void OnStoryScene()
    {
        nextButton.SetActive(true);
        skipButton.SetActive(true);
    }
    /// <summary>
    /// Closes the story, resets the page counter and flags, posts the first staff instruction and
    /// starts the game. The tutorial opens only after SGame, and only when fastStart is off.
    /// </summary>
    public void NextPart()
    {
        OffStoryScene(); //부분은 다 찍고 들어갑니다.
        curStoryTextNum = 0;
        onePartEnd = false;
        sbool = false;
        nowStory = false;
        MsgWindow.SystemMsg(Singleton<Localizatron>.Instance.Translate("First Instruction"), msgType.staff);
        // 스토리 다 보고 시작 
        GameManager.Instance().SGame();

        if (!GameManager.Instance().fastStart)
        {
            // nowTuto is raised before the panel opens. The tutorial's closing paths (last Next,
            // TutoSkip, ezTutNo, ezTutNext) all lower it again.
            sub.nowTuto = true;
            ezTutStart();
        }
    }

    /// <summary>
    /// Plays the click sound, places the tutorial panel at the local origin, toggles it open and
    /// shows page 0.
    /// </summary>
    public void ezTutStart()
    {
        SoundManager.Instance().Play(SoundManager.Instance().simpleBtnEffect, false);

        eztutpanel.transform.localPosition = new Vector3(0f, 0f, 0f);
        eztutpanel.GetComponent<Jallator.UIWidgets.UIWidget>().Toggle();
        SetTutoText(0);
    }

    /// <summary>
    /// Works like SetStoryText but for the tutorial: the index is stored even when neither language
    /// matches, and it is not range-checked.
    /// </summary>
    public void SetTutoText(int num)
    {
        tutoMsgNum = num;
        if (Singleton<Localizatron>.Instance.GetCurrentLanguage() == "Korean")
        {
            tutoText.text = TutMsg[num];
        }
        else if (Singleton<Localizatron>.Instance.GetCurrentLanguage() == "English")
        {
            tutoText.text = TutMsgEng[num];
        }
    }

    /// <summary>
    /// On the last page (index 3), Next closes the panel, resets the counter to 0 and clears
    /// nowTuto. Otherwise it advances and redraws, for example from page 0 to page 1.
    /// </summary>
    public void TutoNextBtn()
    {
        SoundManager.Instance().Play(SoundManager.Instance().simpleBtnEffect, false);

        if (tutoMsgNum == TutMsg.Length - 1)
        {
            eztutpanel.GetComponent<Jallator.UIWidgets.UIWidget>().Close();
            tutoMsgNum = 0;
            sub.nowTuto = false;
        }
        else
        {
            tutoMsgNum++;
            SetTutoText(tutoMsgNum);
        }
    }

    /// <summary>
    /// Goes back one tutorial page and stops at 0.
    /// </summary>
    public void TutoPrevBtn()
    {
        SoundManager.Instance().Play(SoundManager.Instance().simpleBtnEffect, false);

        if(tutoMsgNum > 0)
        {
            tutoMsgNum--;
            SetTutoText(tutoMsgNum);
        }
    }

    /// <summary>
    /// Closes the tutorial at once with the same reset as the last Next, but without the click
    /// sound.
    /// </summary>
    public void TutoSkip()
    {
        eztutpanel.GetComponent<Jallator.UIWidgets.UIWidget>().Close();
        tutoMsgNum = 0;
        sub.nowTuto = false;
    }

    /// <summary>
    /// Resets the counter and clears nowTuto without closing any panel or changing the text.
    /// </summary>
    public void ezTutNo()
    {
        SoundManager.Instance().Play(SoundManager.Instance().simpleBtnEffect, false);

        tutoMsgNum = 0;
        sub.nowTuto = false;
    }

    /// <summary>
    /// Only counts and never redraws the text. Starting from 0, four presses raise tutoMsgNum to 4,
    /// which equals TutMsg.Length, and the fifth press resets it to 0 and clears nowTuto.
    /// </summary>
    public void ezTutNext()
    {
        SoundManager.Instance().Play(SoundManager.Instance().simpleBtnEffect, false);

        if (tutoMsgNum == TutMsg.Length)
        {
            tutoMsgNum = 0;
            sub.nowTuto = false;
        }
        else
        {
            tutoMsgNum++;

        }
    }


    /// <summary>
    /// If an ES2 save with the key "gm" exists, a Yes/No confirmation is shown and OnNewGameResult
    /// handles the answer. With no save, a new game starts directly.
    /// </summary>
    public void StartBtn()
    {
        SoundManager.Instance().Play(SoundManager.Instance().generalBtnEffect, false);

        if (ES2.Exists("gm"))
        {
            UIManager.Instance.messageBox.Show(null, Singleton<Localizatron>.Instance.Translate("New Game Confirm"), null, OnNewGameResult, tutoMsgBox.options);
        }
        else
        {
            GameManager.Instance().StartGame();
        }
    }

    /// <summary>
    /// "Yes" deletes the saves before starting, so the new game begins without the old file. Any
    /// other answer toggles the title window.
    /// </summary>
    void OnNewGameResult(string result)
    {
        if (result == "Yes")
        {
            //기존 게임파일을 삭제하고 새로운 게임을 시작한다.
            SaveScript.Instance.DeleteSaves();
            GameManager.Instance().StartGame();
        }
        else
        {
            UIManager.Instance.titleWindow.Toggle();
        }
    }

    /// <summary>
    /// Plays the click sound and hides the new-game window without starting anything.
    /// </summary>
    public void NewGameNo()
    {
        SoundManager.Instance().Play(SoundManager.Instance().simpleBtnEffect, false);

        NewGameWin.SetActive(false);
    }
}
