/*
 * Drives the title and option screens: at start it picks a language, writes translated labels onto
 * fixed texts and buttons, and can animate the right-side background. Other scripts reach it
 * through the static Instance. The button methods check tutorial, story and store flags, then flip
 * one panel flag on SubWindow or SubWindow2 and clear the other four. Changing the language
 * refreshes labels here first, then each manager's SetLang, then the book market's books.
 */
using UnityEngine;
using System.Collections;
using Jallator.UIWidgets;

public class UIManager : MonoBehaviour {
	/// <summary>
	/// Set in Awake to the instance that last ran Awake, so it is null until then.
	/// </summary>
	public static UIManager Instance;

	public UIWidget optionWindow;
	public UIWidget titleWindow;
	public UnityEngine.UI.Toggle korToggle;
	public UnityEngine.UI.Toggle engToggle;
	public RectTransform titleTrans;
	public UnityEngine.UI.Button[] uiBtns;
	public UnityEngine.UI.Image titleImg;
	public Sprite engTitleImg, korTitleImg;
	/// <summary>
	/// Parallel to uiBtns: entry i is the translation key for button i's child Text, so it needs at
	/// least as many entries as uiBtns.
	/// </summary>
	public string[] uiBtnStrings;
	[HideInInspector]
	public MessageBox messageBox, verticalMessageBox;
	public UnityEngine.UI.Image BackRight;
	public Sprite[] backRightOffices;
	public SpriteText BMText, MakeQuestion, NameTitle, LevelTitle, AuthorTitle, GenreTitle, PageNumTitle, ReqFameTitle
	, TranslatorTitle, ContractFeeTitle, ForeignTitle, contentQTitle, SummaryTitle;
	public GameObject bmWin2Obj;
	public float backMoveSpeed;
	bool turnOnRightMove = true;
	// Use this for initialization
	void Awake ()
	{
		// Instance and the message boxes are assigned in Awake so they are ready before Start
		// methods use them.
		Instance = this;
		messageBox = UIUtility.Find<MessageBox>("MessageBox");
		verticalMessageBox = UIUtility.Find<MessageBox>("VerticalMessageBox");
	}

	void Start () {
		titleTrans.localPosition = Vector3.zero;
		// When setLangBySystem is on, a Korean system language selects Korean and every other
		// system language selects English.
		if(GameManager.Instance().setLangBySystem){
			if(Application.systemLanguage == SystemLanguage.Korean){
				Localizatron.Instance.SetLanguage("Korean");
			}else{
				Localizatron.Instance.SetLanguage("English");
			}
		}
		if(Screen.width > 1300){
			titleImg.rectTransform.sizeDelta = new Vector2(1370, 768);
		}
		SetLang();
	}

	/// <summary>
	/// Writes translated strings onto the fixed labels and each button's child Text. It then shows
	/// the title sprite and turns on the toggle that match the current language.
	/// </summary>
	void SetLang()
	{
		BMText.Text = Localizatron.Instance.Translate("BMText");
		MakeQuestion.Text = Localizatron.Instance.Translate("MakeQuestion");
		NameTitle.Text = Localizatron.Instance.Translate("Title");
		AuthorTitle.Text = Localizatron.Instance.Translate("Author");
		GenreTitle.Text = Localizatron.Instance.Translate("Genre");
		LevelTitle.Text = Localizatron.Instance.Translate("Level");
		PageNumTitle.Text = Localizatron.Instance.Translate("Pages");
		ReqFameTitle.Text = Localizatron.Instance.Translate("Required Fame");
		TranslatorTitle.Text = Localizatron.Instance.Translate("Translator");
		ContractFeeTitle.Text = Localizatron.Instance.Translate("Advance (Royalty)");
		ForeignTitle.Text = Localizatron.Instance.Translate("Foreign Book");
		contentQTitle.Text = Localizatron.Instance.Translate("Content Quality");
		SummaryTitle.Text = Localizatron.Instance.Translate("Summary");
		for(int i = 0; i < uiBtns.Length; i++)
		{
			uiBtns[i].GetComponentInChildren<UnityEngine.UI.Text>().text = Localizatron.Instance.Translate(uiBtnStrings[i]);
		}

		// Any language other than Korean falls back to the English title and toggle.
		if(Localizatron.Instance.GetCurrentLanguage()=="Korean"){
			titleImg.sprite = korTitleImg;
			korToggle.isOn = true;
		}else{
			titleImg.sprite = engTitleImg;
			engToggle.isOn = true;
		}
	}

	public void ChangeBackRight()
	{
		BackRight.sprite = backRightOffices[Random.Range(0, backRightOffices.Length)];
	}

	/// <summary>
	/// Each frame sets x = 200 + PingPong(Time.time * backMoveSpeed, 600), so x swings between 200
	/// and 800. For example, a speed of 100 at time 7 gives PingPong(700, 600) = 500, so x = 700.
	/// </summary>
	public IEnumerator MoveBackRight(){
		while(turnOnRightMove){
			BackRight.transform.localPosition = new Vector3(200+ Mathf.PingPong(Time.time * backMoveSpeed, 600), 0, 0);
			yield return null;
		}
	}

	#region ButtonMethods
	public void StartButton()
	{
		titleWindow.Toggle();
		StoryScript.Instance().StartBtn();
	}

	public void LoadButton()
	{
		if(!SubWindow.Instance().nowTuto && !SubWindow.Instance().openMakeWin && !SubWindow.Instance().openAdsWin && !SubWindow.Instance().openOrderWin
			&& !SubWindow2.Instance().openAdminWin && !SubWindow2.Instance().openInfoWin && !SubWindow.Instance().openPopUp){
			SoundManager.Instance().Play(SoundManager.Instance().generalBtnEffect, false);
		}
	}

	/// <summary>
	/// The toggle's name must be a whole number, and the speed becomes that number times 2.5. For
	/// example, a toggle named 3 gives 7.5.
	/// </summary>
	public void SpeedChange(UnityEngine.UI.Toggle tog){
		if(GameManager.Instance().freeVersion){
			SubWindow.Instance().PopupMsgFunc(Localizatron.Instance.Translate("PaidOnly"));
		}else{
			if(tog.isOn){
				// int.Parse throws if the name is not a whole number.
				TimeManager.Instance().workTimeSpeed = int.Parse(tog.name) * 2.5F;
			}
			Debug.Log(int.Parse(tog.name)*2.5F);
		}
	}


	public void OptionChangeLang(UnityEngine.UI.Toggle tog){
		// Only a toggle being switched on acts; switching one off is ignored.
		if(tog.isOn){
			ChangeLang(tog.name);
		}
	}
	/// <summary>
	/// Accepts "English" or "Korean". Any other name skips the switch but still reapplies all
	/// labels in the current language.
	/// </summary>
	public void ChangeLang(string name){
		switch(name)
		{
		case "English":
			Localizatron.Instance.SetLanguage("English");
			GameManager.Instance().lang = Language.English;
			titleImg.sprite = engTitleImg;
			break;
		case "Korean":
			Localizatron.Instance.SetLanguage("Korean");
			GameManager.Instance().lang = Language.Korean;
			titleImg.sprite = korTitleImg;
			break;
		}
		// Labels here are refreshed first, then the other managers', then the book market's books.
		SetLang();
		OtherSetLang();
		BookMarket.Instance().SetBooksAsLang();
	}
	public void OtherSetLang()
	{
		GameManager.Instance().SetLang();
		SubWindow2.Instance().SetLang();
		SubWindow.Instance().SetLang();
		TimeManager.Instance().SetLang();
		PublisherManager.Instance().SetLang();
	}

	public void CommonBtnSound()
	{
		SoundManager.Instance().Play(SoundManager.Instance().simpleBtnEffect, false);
	}

	public void SoundToggle(bool tog)
	{
		SoundManager.Instance().SoundTurnOnOff(tog);
	}

	public void ManualSave()
	{
		// No tutorial, panel or pause check runs before saving, and SavebyBtn is set only after
		// Save returns.
		SaveScript.Instance.Save();
		GameManager.SavebyBtn = true;
	}

	public void AutoSaveToggle(bool tog)
	{
		TimeManager.Instance().ASTurnOnOff(tog);
	}

	public void OptionToggle()
	{
		optionWindow.transform.localPosition = new Vector3(0, 0, 0);
		optionWindow.Toggle();
	}

	public void ExitButton()
	{
		Debug.Log("Exit button pressed");
		// Application.Quit does nothing in the Unity editor, so the log line is the only visible
		// result there.
		Application.Quit();
	}

	public void AdvertiseBtn()
	{
		// The four panel methods share this guard: nothing happens during a tutorial, a story or
		// while the store is open.
		if(SubWindow.Instance().nowTuto || StoryScript.nowStory || SubWindow.Instance().openStoreWin)
		{
			return;
		}
		// The ads flag is flipped and the other four are cleared, so a second call closes the
		// window and at most one of these five flags stays set.
		SubWindow.Instance().openAdsWin = !SubWindow.Instance().openAdsWin;
		SubWindow.Instance().openOrderWin = false;
		SubWindow.Instance().openMakeWin = false;
		SubWindow2.Instance().openAdminWin = false;
		SubWindow2.Instance().openInfoWin = false;
		SoundManager.Instance().Play(SoundManager.Instance().generalBtnEffect, false);
	}

	public void BusinessPlanBtn()
	{
		if(SubWindow.Instance().nowTuto || StoryScript.nowStory || SubWindow.Instance().openStoreWin)
		{
			return;
		}
		SubWindow2.Instance().openAdminWin = !SubWindow2.Instance().openAdminWin;
		SubWindow.Instance().openOrderWin = false;
		SubWindow.Instance().openMakeWin = false;
		SubWindow.Instance().openAdsWin = false;
		SubWindow2.Instance().openInfoWin = false;
		SoundManager.Instance().Play(SoundManager.Instance().generalBtnEffect, false);
	}

	public void InformationBtn()
	{
		if(SubWindow.Instance().nowTuto || StoryScript.nowStory || SubWindow.Instance().openStoreWin)
		{
			return;
		}
		SubWindow2.Instance().openInfoWin = !SubWindow2.Instance().openInfoWin;
		SubWindow.Instance().openOrderWin = false;
		SubWindow.Instance().openMakeWin = false;
		SubWindow.Instance().openAdsWin = false;
		SubWindow2.Instance().openAdminWin = false;
		// infoStep returns to 1 every time, whether the info window opens or closes.
		SubWindow2.Instance().infoStep = 1;
		SoundManager.Instance().Play(SoundManager.Instance().generalBtnEffect, false);
	}

	public void FaxBtn()
	{
		if(SubWindow.Instance().nowTuto || StoryScript.nowStory || SubWindow.Instance().openStoreWin)
		{
			return;
		}
		SubWindow.Instance().openOrderWin = !SubWindow.Instance().openOrderWin;
		SubWindow.Instance().openAdsWin = false;
		SubWindow.Instance().openMakeWin = false;
		SubWindow2.Instance().openAdminWin = false;
		SubWindow2.Instance().openInfoWin = false;
		SoundManager.Instance().Play(SoundManager.Instance().generalBtnEffect, false);
	}
	#endregion ButtonMethods
}
