/*
 * Tests the game end to end by feeding it command strings such as taps, presses, key presses and
 * elapsed frames or days, then checking the rendered screen text, manager fields, scene objects
 * and save files in the test folder. The static helpers at the top read the live singletons and
 * scan Engine.Objects by name, so each assertion sees whatever the current scene holds at that
 * moment. Many tests start with Play() and then set singleton fields or call manager methods
 * directly to reach a case quickly. Most of the UI-driven tests end by asserting that
 * Engine.Errors stayed empty, so any error logged along the way fails the test even when the
 * visible result looks right.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The title, story and tutorial, the clock and status, saving and
/// loading, sound, autosave, speed, language, options, the way back to the title, the music library,
/// scores, the serializer test, the developer and back keys and the study scripts; with the rules of
/// GameManager, TimeManager's clock, SaveScript, StoryScript, UIManager, SoundManager, AudioManager,
/// ScoreManager and BookMakeLine's saved state behind them.
/// </summary>
public class TitleTests : GameTest
{
	/// <summary>
	/// Re-read on every access rather than cached, so a test that reloads the scene or restarts the
	/// host still gets the current instance.
	/// </summary>
	static GameManager Game { get { return GameManager.Instance(); } }

	static StoryScript Story { get { return StoryScript.Instance(); } }

	/// <summary>
	/// Background music is the AudioSource on the SoundManager object; effects are separate
	/// objects, which Count and Playing find by name.
	/// </summary>
	static AudioSource Music { get { return SoundManager.Instance().GetComponent<AudioSource>(); } }

	static GameObject Find(string name)
	{
		// First throws when no live object has the name, so a missing object fails the test at the
		// lookup instead of returning null. The null check skips entries for destroyed objects.
		return Engine.Objects.First(o => o != null && o.name == name);
	}

	static int Count(string name)
	{
		// Counting by name lets a test compare effect-source totals before and after an action
		// without holding on to any object.
		return Engine.Objects.Count(o => o != null && o.name == name);
	}

	static List<AudioSource> Playing(string clip)
	{
		// Only sources on objects named SoundSource2 are checked, and a source counts only while
		// it is playing, so a clip that has finished or been stopped no longer shows up here.
		return Engine.Objects.Where(o => o != null && o.name == "SoundSource2").Select(o => o.GetComponent<AudioSource>())
			.Where(a => a.clip.name == clip && a.isPlaying).ToList();
	}

	bool Saved(string key)
	{
		// Save data is one .es2 file per key in the test folder, so this checks whether a key was
		// written without reading its contents.
		return File.Exists(Path.Combine(folder, key + ".es2"));
	}

	// New game from the title

	[Fact]
	public void NewGameWithoutSaveOpensTheStoryAtPageOne()
	{
		Do("tap StartBtn");
		// A new game with no save file goes straight to the first story page, index 0.
		Assert.Contains("StoryText: 주인공은 10대의 어린 소녀다.", Screen());
		Assert.Equal(0, StoryScript.Instance().curStoryTextNum);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void NewGameWithSaveAsksFirstNoShowsTheTitleAndYesDeletesTheSaves()
	{
		Play();
		// One frame after returning to the title is allowed so the title screen is in place before
		// Start is tapped again.
		Do("press ManualSave", "click 확인", "press GameManager.ReturnToMain", "frames 1");
		Do("tap StartBtn");
		Assert.Contains("저장된 게임이 있습니다.", Screen());
		// No keeps the save: the title stays up and gm.es2 is still there. Tapping Start again and
		// answering Yes deletes it and starts the story.
		Do("click No");
		Assert.Contains("StartButtonLabel: 시작", Screen());
		Assert.True(Saved("gm"));
		Do("tap StartBtn", "click Yes");
		Assert.False(Saved("gm"));
		Assert.DoesNotContain("StartButtonLabel", Screen());
		Assert.Contains("StoryText: 주인공은", Screen());
		Assert.Empty(Engine.Errors);
	}

	// Opening story

	[Fact]
	public void StoryPagesMoveAndThePageAfterTheLastBeginsPlay()
	{
		// Two presses of Next move from page 0 to page 2. Back then returns to page 1, and the
		// next two presses reach page 3 while the state is still MainMenu.
		Do("press StartButton", "press StoryNextBtn", "press StoryNextBtn");
		Assert.Equal(2, Story.curStoryTextNum);
		Do("press StoryPrevBtn");
		Assert.Contains("StoryText: 그리고 평소에", Screen());
		Do("press StoryNextBtn", "press StoryNextBtn");
		Assert.Equal(GameState.MainMenu, Game.State);
		// The next press leaves the story; 30 frames are allowed for play to start, after which
		// the opening cash of 500만, the idle first line, the first hint and a bgm track are all
		// expected.
		Do("press StoryNextBtn", "frames 30");
		Assert.Equal(GameState.Playing, Game.State);
		string screen = Screen();
		Assert.Contains("Cash: 500만", screen);
		Assert.Contains("Line1Name: 터치하여 책 만들기", screen);
		Assert.Contains("[Label] 사장님, 화면 가운데의 제작라인을 터치해서 첫 책을 만들어 보세요.", screen);
		Assert.StartsWith("bgm", Music.clip.name);
		Assert.True(Music.isPlaying);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void StorySkipBeginsPlayWithTheTutorialOpen()
	{
		// Skipping the story starts play straight away with the tutorial panel open.
		Do("press StartButton", "press StorySkipBtn");
		Assert.Equal(GameState.Playing, Game.State);
		Assert.True(Sub.nowTuto);
		Assert.Contains("[튜토리얼]", Screen());
		Assert.Empty(Engine.Errors);
	}

	// Tutorial

	[Fact]
	public void TutorialPagesMoveAndTheLastPageClosesIt()
	{
		// Next, Next, Back leaves the tutorial on its second page. Two more presses keep it open,
		// and the press after that closes it and removes its text.
		Do("press StartButton", "press StorySkipBtn", "press TutoNextBtn", "press TutoNextBtn", "press TutoPrevBtn");
		Assert.Contains("TutorialText: 상태창의 월, 일, AM", Screen());
		Do("press TutoNextBtn", "press TutoNextBtn");
		Assert.True(Sub.nowTuto);
		Do("press TutoNextBtn");
		Assert.False(Sub.nowTuto);
		Assert.DoesNotContain("TutorialText", Screen());
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void TutorialSkipClosesItAtOnce()
	{
		// Skip works from any page; it closes the tutorial and also sets the page index back to 0.
		Do("press StartButton", "press StorySkipBtn", "press TutoNextBtn", "press TutoSkip");
		Assert.False(Sub.nowTuto);
		Assert.Equal(0, Story.tutoMsgNum);
		Assert.DoesNotContain("TutorialText", Screen());
		Assert.Empty(Engine.Errors);
	}

	// Game clock and status

	[Fact]
	public void ClockAdvancesTheMonthAndTheStatusShowsIt()
	{
		Play();
		// One published book means the status shows a book count of 1. After 31 days the monthly
		// cost has been charged at least once, so cash is below the starting 5,000,000.
		Publish(0, 500);
		Do("days 31");
		string screen = Screen();
		Assert.Contains("Month: 2", screen);
		Assert.Contains("Day: 2", screen);
		Assert.Contains("Books: 1", screen);
		Assert.Contains("Fame: " + Pub.Fame, screen);
		Assert.Contains("Mania: " + Pub.mania, screen);
		Assert.Contains("Cash: " + Game.ReturnSimpleStr(Pub.cash), screen);
		Assert.Contains("MonthlyCost: " + Game.ReturnSimpleStr(Pub.monthlyCost), screen);
		Assert.True(Pub.cash < 5000000);
		Assert.Equal(5, Clock.gameWeekRecord);
		// Frames are stepped one at a time until the clock reaches hour 13, which the status shows
		// as 1 PM with the afternoon background.
		while(Clock.gameHourForCalc != 13)
		{
			Do("frames 1");
		}
		Assert.Contains("TimeTitle: Time    :    PM", Screen());
		Assert.Contains("Hour: 1", Screen());
		Assert.Equal("back1", Clock.backImg.sprite.name);
		Assert.Empty(Engine.Errors);
	}

	// Save and load

	[Fact]
	public void ManualSaveWritesTheGameAndLoadReadsItBack()
	{
		Play();
		Publish(1, 700);
		Do("tap MakeBook1", "select 돈의 흐름 (재판", "click 제작", "days 1");
		long cash = Pub.cash;
		int stock = Pub.bookList[0].publisherStock;
		Do("press ManualSave");
		Assert.Contains("[Label] 게임이 저장되었습니다.", Screen());
		// Restarting the host on the same folder and pressing Load must restore cash, day, book
		// list, stock and the running line from the files alone.
		Host.Start(folder);
		Do("press Load");
		Assert.Equal(GameState.Playing, Game.State);
		Assert.Equal(cash, Pub.cash);
		Assert.Equal(2, Clock.gameDay);
		Assert.Equal("돈의 흐름", Pub.bookList.Single().Name);
		Assert.Equal(stock, Pub.bookList[0].publisherStock);
		Assert.True(BookMakeLine.Instance().line1active);
		// After loading, the clock and the market must refer to the same publisher object as the
		// game, or the cash and stock they change would no longer be the values the screen and the
		// saves use.
		Assert.Same(Pub, Clock.pub);
		Assert.Same(Pub, BookMarket.Instance().pub);
		Assert.Contains("Line1Name: 돈의 흐름", Screen());
		Assert.Contains("Line1Copies: 1000", Screen());
		Do("days 1");
		// The print run that was restored finishes on the next day: its 1000 copies are added to
		// the publisher's stock and the book is no longer marked as printing.
		Assert.Equal((stock + 1000, false), (Pub.bookList[0].publisherStock, Pub.bookList[0].printing));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void SaveButtonAndAutosaveWriteTheGame()
	{
		Play();
		Do("tap MakeBook1", "tap SaveBtn");
		Assert.False(Saved("gm"));
		Do("click 닫기", "tap SaveBtn");
		Assert.True(Saved("gm"));
		// The save files are cleared between steps so each Saved check reflects only the step just
		// before it.
		Directory.GetFiles(folder, "*.es2").ToList().ForEach(File.Delete);
		Do("press UIManager.ManualSave");
		Assert.True(Saved("tm"));
		Directory.GetFiles(folder, "*.es2").ToList().ForEach(File.Delete);
		// After 8 days there is still no autosave; one more day triggers it, together with its
		// notice.
		Do("days 8");
		Assert.False(Saved("gm"));
		Do("days 1");
		Assert.True(Saved("gm"));
		Assert.Contains("[Label] 게임이 자동 저장되었습니다.", Screen());
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void LoadWithoutSaveShowsNoSaveExist()
	{
		// With no save file, Load leaves the game on the title and shows a notice instead of
		// starting play.
		Do("press Load");
		Assert.Contains("[Label] 저장된 게임이 없습니다.", Screen());
		Assert.Equal(GameState.MainMenu, Game.State);
		Assert.Empty(Engine.Errors);
	}

	// Sound

	[Fact]
	public void SoundButtonsMuteMusicAndStopEffects()
	{
		Play();
		// The sound button mutes the music source and clears the static sound flag; after a day
		// passes the button shows its off image.
		Do("tap SoundBtn");
		Assert.True(Music.mute);
		Assert.False(SoundManager.curSoundOn);
		Do("days 1");
		Assert.Contains("(SoundBtn: SoundOff)", Screen());
		Do("tap SoundBtn");
		Assert.False(Music.mute);
		Do("tap EffectBtn");
		// With effects off, a button sound creates no new SoundSource object. After effects are
		// switched back on, the same press adds exactly one.
		int effects = Count("SoundSource");
		Do("press CommonBtnSound");
		Assert.Equal(effects, Count("SoundSource"));
		Do("tap EffectBtn", "press CommonBtnSound");
		Assert.Equal(effects + 1, Count("SoundSource"));
		Do("press SoundToggle false");
		Assert.True(Music.mute);
		Do("press SoundToggle true");
		Assert.False(Music.mute);
		Assert.Empty(Engine.Errors);
	}

	// Autosave toggle

	[Fact]
	public void AutosaveToggleStopsAndResumesAutosave()
	{
		Play();
		// With autosave off, ten days write nothing; once it is back on, ten days write gm.es2.
		// The toggle handler with false stops it again.
		Do("tap AutosaveBtn", "days 10");
		Assert.False(Saved("gm"));
		Do("tap AutosaveBtn", "days 10");
		Assert.True(Saved("gm"));
		File.Delete(Path.Combine(folder, "gm.es2"));
		Do("press AutoSaveToggle false", "days 10");
		Assert.False(Saved("gm"));
		Assert.Empty(Engine.Errors);
	}

	// Game speed

	[Fact]
	public void SpeedIsPaidOnlyInTheFreeEditionAndChangesInThePaidOne()
	{
		Play();
		// The free edition has no speed button, and a request for speed 3 only shows the
		// paid-edition notice, leaving the speed at its default of 5.
		Assert.DoesNotContain("SpeedBtn", Screen());
		Do("press SpeedChange 3");
		Assert.Contains("[Label] 이 기능은 유료버전에서만 사용할 수 있습니다.", Screen());
		Assert.Equal(5f, Clock.workTimeSpeed);
		Do("click 확인");
		Paid();
		// In the paid edition speed 3 sets 7.5, which is 1.5 times the default of 5. The button is
		// switched on by hand here because the free-edition screen keeps it hidden.
		Do("press SpeedChange 3");
		Assert.Equal(7.5f, Clock.workTimeSpeed);
		Find("SpeedBtn").SetActive(true);
		// Two taps leave the speed at 7.5 and a third gives 2.5, half the default.
		Do("tap SpeedBtn", "tap SpeedBtn");
		Assert.Equal(7.5f, Clock.workTimeSpeed);
		Do("tap SpeedBtn");
		Assert.Equal(2.5f, Clock.workTimeSpeed);
		Assert.Empty(Engine.Errors);
	}

	// Language

	[Fact]
	public void LanguageSwitchesTheTitleStoryStatusAndWindows()
	{
		Do("press ChangeLang English");
		Assert.Contains("StartButtonLabel: Start", Screen());
		Do("press StartButton");
		Assert.Contains("StoryText: The main character", Screen());
		Do("press StorySkipBtn", "press TutoSkip", "tap MakeBook1");
		string screen = Screen();
		// English amounts are dollars at 1000 won per dollar, so the opening 5,000,000 appears as
		// $5,000.
		Assert.Contains("Cash: $5,000", screen);
		Assert.Contains("[Window] Make a book - line 1", screen);
		Assert.Contains("  - Moonlight Bookstore (Lv 1)", screen);
		Assert.Equal("Make a Book", UIManager.Instance.BMText.Text);
		// Switching back to Korean through the options handler changes the game language, the
		// status cash and the make-book label together.
		Do("click Close", "press OptionChangeLang Korean");
		Assert.Equal(Language.Korean, Game.lang);
		Assert.Contains("Cash: 500만", Screen());
		Assert.Equal("책 만들기", UIManager.Instance.BMText.Text);
		Assert.Empty(Engine.Errors);
	}

	// Options and exit

	[Fact]
	public void OptionWindowShowsAndHidesAndExitQuits()
	{
		// The same handler both opens and closes the option window.
		Do("press OptionToggle");
		Assert.Contains("toggle English [ ]", Screen());
		Do("press OptionToggle");
		Assert.DoesNotContain("toggle English", Screen());
		Do("press ExitButton");
		Assert.True(Engine.QuitRequested);
		Assert.Empty(Engine.Errors);
	}

	// Back to the title

	[Fact]
	public void MainMenuButtonAfterTheGoalLoadsTheTitle()
	{
		Play();
		Assert.DoesNotContain("(MainMenuBtn)", Screen());
		// Setting cash to the goal amount and letting a day pass makes the main-menu button
		// appear; tapping it reloads the title, and the status bar is gone one frame later.
		Pub.cash = Game.clearCash;
		Do("days 1");
		Do("tap MainMenuBtn", "frames 1");
		Assert.Equal(GameState.MainMenu, Game.State);
		Assert.Contains("StartButtonLabel: 시작", Screen());
		Assert.DoesNotContain("Cash:", Screen());
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void GoToMainPopupAfterTheTimeIsOverLoadsTheTitle()
	{
		Play();
		// Putting the day count at the required-day limit makes the next day end the game with a
		// failure notice. Confirming returns to the title with the day count back at 1.
		Clock.gameDayRecord = Game.clearReqDay;
		Do("days 1");
		Assert.Contains("[Label] 게임 목표를 달성하지 못하였습니다.", Screen());
		Do("click 확인");
		Assert.Contains("StartButtonLabel: 시작", Screen());
		Assert.Equal(1, Clock.gameDayRecord);
		Assert.Empty(Engine.Errors);
	}

	// Music library

	[Fact]
	public void MusicLibraryPlaysOnceStopsAndRestartsBgmOnSceneLoad()
	{
		AudioManager audio = AudioManager.Instance();
		// A one-shot click source is playing right away and has finished within 10 frames.
		audio.Play("click", false);
		Assert.Single(Playing("click"));
		Do("frames 10");
		Assert.Empty(Playing("click"));
		// Calling StaticPlay twice without quitCurrent does not start a second bgm while one is
		// already playing.
		audio.StaticPlay("bgm", true, false);
		audio.StaticPlay("bgm", true, false);
		Assert.Single(Playing("bgm"));
		// A dead entry behind the live bgm is dropped; bgm stays in the list and can be stopped.
		audio.Play("click", true);
		GameObject.Destroy(Playing("click").Single().gameObject);
		Do("frames 2");
		audio.stopWithName("bgm");
		Do("frames 1");
		Assert.Empty(Playing("bgm"));
		// Loading scene 0 restarts bgm, and AudioManager remains the same instance across the
		// load.
		Application.LoadLevel(0);
		Do("frames 1");
		Assert.Single(Playing("bgm"));
		Assert.Same(audio, AudioManager.Instance());
		Assert.Empty(Engine.Errors);
	}

	// Scores

	[Fact]
	public void ScoresAddResetAndKeepTheHighest()
	{
		ScoreManager scores = ScoreManager.Instance();
		// 30 + 12 gives a score of 42, and the stage score is kept apart from it at 5.
		scores.AddScore(30);
		scores.AddScore(12);
		scores.AddStageScore(5);
		Assert.Equal(42, scores.GetScore());
		Assert.Equal(5, scores.GetStageScore());
		scores.SetHighScore("stage1", 42);
		// A lower value does not replace the stored high score of 42.
		scores.SetHighScore("stage1", 10);
		Assert.Equal(42, scores.GetHighScore("stage1"));
		scores.ResetScore();
		Assert.Equal(0, scores.GetScore() + scores.GetStageScore());
		Assert.Empty(Engine.Errors);
	}

	// Serializer test

	[Fact]
	public void SerializerTestWritesItsClassAndReadsItBackOnS()
	{
		GameObject host = new GameObject("SharpSe");
		// The object is inactive while the component is added, so Unity holds off its startup
		// callbacks until activation, and sharpInt is already 7 when the component first runs and
		// writes test.xml.
		host.SetActive(false);
		SharpSeTest test = host.AddComponent<SharpSeTest>();
		test.sharpInt = 7;
		host.SetActive(true);
		Do("frames 1");
		Assert.True(File.Exists(Path.Combine(folder, "test.xml")));
		TestClass written = test.sharpClass;
		// The s key reads the file back into a new TestClass object whose value is the 7 that was
		// written.
		Do("key s");
		Assert.NotSame(written, test.sharpClass);
		Assert.Equal(7, test.sharpClass.some);
		Assert.Empty(Engine.Errors);
	}

	// Developer keys

	[Theory]
	[InlineData("q", 10000000L, 0, 0)]
	[InlineData("w", 10000000000L, 0, 0)]
	[InlineData("i", -10000000L, 0, 0)]
	[InlineData("c", 0L, 1000, 0)]
	[InlineData("p", 0L, 0, 1)]
	public void DeveloperKeysChangeCashFameAndMonth(string key, long cash, int fame, int month)
	{
		Play();
		// The developer keys only act while nowDevelop is set. Each row gives the change in cash,
		// fame and month that one key must make: for example q adds 10,000,000 and p moves the
		// month forward by 1.
		Game.nowDevelop = true;
		long startCash = Pub.cash;
		int startFame = Pub.Fame, startMonth = Clock.gameMonth;
		Do("key " + key);
		Assert.Equal(startCash + cash, Pub.cash);
		Assert.Equal(startFame + fame, Pub.Fame);
		Assert.Equal(startMonth + month, Clock.gameMonth);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void DeveloperKeysWorkTheLinesHelpLoansAndDays()
	{
		Play();
		// Before nowDevelop is set, q leaves cash at the starting 5,000,000.
		Do("key q");
		Assert.Equal(5000000, Pub.cash);
		Game.nowDevelop = true;
		Do("key z", "key h", "key e", "key o", "key g", "key f");
		Assert.Equal(2, Clock.gameDay);
		Assert.Equal(Game.testDay, Clock.gameDayRecord);
		Assert.All(SubWindow2.Instance().fundBool, Assert.True);
		Assert.True(HelpScript.Instance().nowHelp);
		Assert.Equal(2, Pub.maxMakeNum);
		Assert.Contains("Line1Name: Test Book", Screen());
		// The d key goes back to the title once a frame has passed.
		Do("key d", "frames 1");
		Assert.Contains("StartButtonLabel: 시작", Screen());
		Assert.Empty(Engine.Errors);
	}

	// Back key

	[Fact]
	public void BackKeyOnAndroidAsksAndYesQuits()
	{
		Play();
		// Escape asks first; No keeps the game running, and only Yes requests quit.
		Do("key escape");
		Assert.Contains("[Label] 정말 게임을 끝내시겠습니까?", Screen());
		Do("click 아니오");
		Assert.False(Engine.QuitRequested);
		Do("key escape", "click 예");
		Assert.True(Engine.QuitRequested);
		Assert.Empty(Engine.Errors);
	}

	// Study scripts

	[Theory]
	[InlineData(40, 30, 40)]
	[InlineData(40, 180, 40)]
	[InlineData(9, 300, 9)]
	[InlineData(0, 100, 0)]
	[InlineData(11, -1, 10)]
	public void BirthdayAgeIsWholeYears(int years, int days, int age)
	{
		// A birthday one day after today's date, 11 years back, has not come round yet this year,
		// so the age is 10 and not 11; every other row shows that the extra days never add a year.
		BirthdayInfo info = new BirthdayInfo { Name = "jordan", Birthday = DateTime.Now.AddYears(-years).AddDays(-days) };
		Assert.Equal(age, info.Age);
	}

	[Fact]
	public void StudyScriptsRunAndStudy3DrawsItsOpenWindows()
	{
		GameObject host = new GameObject("Study");
		host.AddComponent<study>();
		study3 windows = host.AddComponent<study3>();
		Do("frames 1");
		// The count starts from whatever windows are already drawn, so the check is that opening
		// the two study3 windows adds exactly two.
		int shown = Engine.GuiLines.Count(l => l.StartsWith("[Window]"));
		windows.open1 = true;
		windows.open2 = true;
		Do("frames 1");
		Assert.Equal(shown + 2, Engine.GuiLines.Count(l => l.StartsWith("[Window]")));
		Assert.Empty(Engine.Errors);
	}

	// GameManager's money strings

	[Theory]
	[InlineData(1234567890L, "12억 3456만 7890")]
	[InlineData(100000005L, "1억 0만 5")]
	[InlineData(12345L, "1만 2345")]
	[InlineData(9999L, "9999")]
	public void AllStrSplitsIntoEokManAndRest(long amount, string text)
	{
		// 1 억 is 100,000,000 and 1 만 is 10,000. So 1234567890 is 12 억, then 34567890 is 3456 만,
		// with 7890 left over. An empty 만 group still prints as 0만.
		Assert.Equal(text, Game.ReturnAllStr(amount));
	}

	[Theory]
	[InlineData(123456789L, "1억 2345만")]
	[InlineData(100000000L, "1억 ")]
	[InlineData(5000000L, "500만")]
	[InlineData(19999L, "1만")]
	[InlineData(999L, "999")]
	public void SimpleStrDropsTheRestAndEmptyGroups(long amount, string text)
	{
		// Anything below 10,000 is dropped once there is a 만 or 억 part, so 19999 shows as 1만. An
		// empty 만 group is left out, but the space after 억 stays.
		Assert.Equal(text, Game.ReturnSimpleStr(amount));
	}

	[Theory]
	[InlineData(25000000L, "$25,000")]
	[InlineData(20000000000L, "$20,000,000")]
	[InlineData(999L, "$0")]
	public void SimpleStrInEnglishIsDollarsAtTheRate(long amount, string text)
	{
		Do("press ChangeLang English");
		// Amounts are divided by 1000 in whole numbers, so 25,000,000 becomes $25,000 and 999
		// becomes $0.
		Assert.Equal(text, Game.ReturnSimpleStr(amount));
	}

	[Theory]
	[InlineData(123L, "123")]
	[InlineData(1234L, "1,234")]
	[InlineData(1234567L, "1,234,567")]
	[InlineData(1234567890L, "1,234,567,890")]
	public void SimpleStrEngInsertsThousandsSeparators(long amount, string text)
	{
		Assert.Equal(text, Game.ReturnSimpleStrEng(amount));
	}

	// GameManager's state and stored counts

	[Theory]
	[InlineData(GameState.Paused, 0f)]
	[InlineData(GameState.Playing, 1f)]
	[InlineData(GameState.Starting, 1f)]
	[InlineData(GameState.GameOver, 0.5f)]
	public void GameStateSetsTheTimeScale(GameState state, float scale)
	{
		// The time scale is set to 0.5 first, so a state that leaves it alone shows up as 0.5:
		// GameOver does this, while Paused sets 0 and Playing and Starting set 1.
		Time.timeScale = 0.5f;
		Game.ChangeGameState(state);
		Assert.Equal(state, Game.GetGameState());
		Assert.Equal(scale, Time.timeScale);
	}

	[Fact]
	public void MainMenuStateResetsTheScore()
	{
		ScoreManager.Instance().AddScore(9);
		// Entering MainMenu sets the running score back to 0.
		Game.ChangeGameState(GameState.MainMenu);
		Assert.Equal(0, ScoreManager.Instance().GetScore());
	}

	[Fact]
	public void OutOfPrintRightsAreStoredAndConsumed()
	{
		// With no stored value, CheckInventory keeps the field at 4 and still leaves nothing under
		// outofprint. Once 2 is stored, it reads that value, and consuming one leaves 1 in both
		// the field and the store.
		Game.opRights = 4;
		Game.CheckInventory();
		Assert.Equal(4, Game.opRights);
		Assert.Equal(0, PlayerPrefs.GetInt("outofprint"));
		PlayerPrefs.SetInt("outofprint", 2);
		Game.CheckInventory();
		Game.Consume1opr();
		Assert.Equal(1, Game.opRights);
		Assert.Equal(1, PlayerPrefs.GetInt("outofprint"));
	}

	[Fact]
	public void FirstRunKeyIsStoredOnlyWhenMissing()
	{
		// The first-run key is written as 1 only when it is missing; a value already stored, 0
		// here, is kept.
		Game.SetToInitial();
		Assert.Equal(1, PlayerPrefs.GetInt("First Run"));
		PlayerPrefs.SetInt("First Run", 0);
		Game.SetToInitial();
		Assert.Equal(0, PlayerPrefs.GetInt("First Run"));
	}

	// TimeManager's clock

	int FramesForOneHour()
	{
		// Counts the frames until the hour changes. The first call after the hour is set by hand
		// may stop partway through an hour, so callers make one call and ignore the result before
		// measuring.
		int hour = Clock.gameHourForCalc, frames = 0;
		while(Clock.gameHourForCalc == hour)
		{
			Do("frames 1");
			frames++;
		}
		return frames;
	}

	[Fact]
	public void NightHoursRunFourTimesFasterAndOnlyDayHoursAreWorkHours()
	{
		Play();
		while(Clock.gameHourForCalc != 10)
		{
			Do("frames 1");
		}
		int work = Clock.workHour;
		// A day hour takes 18 or 19 frames, counts as work time and adds one work hour.
		Assert.InRange(FramesForOneHour(), 18, 19);
		Assert.True(Clock.NowWorkTime);
		Assert.Equal(work + 1, Clock.workHour);
		Clock.gameHourForCalc = Clock.gameHour = 20;
		FramesForOneHour();
		// A night hour takes 5 frames, about a quarter of a day hour. Night hours do not add work
		// hours.
		Assert.Equal(5, FramesForOneHour());
		Assert.False(Clock.NowWorkTime);
		Assert.Equal(work + 1, Clock.workHour);
	}

	[Theory]
	[InlineData(11, 11, true)]
	[InlineData(12, 12, true)]
	[InlineData(13, 1, false)]
	[InlineData(23, 11, false)]
	public void HourDisplayIsTwelveHourWithAmPm(int hour, int shown, bool morning)
	{
		Play();
		while(Clock.gameHourForCalc != hour)
		{
			Do("frames 1");
		}
		// Hours are shown on a 12-hour clock: 13 shows as 1 and 23 as 11. The morning flag is
		// still set at 12 and clears from 13 onward.
		Assert.Equal(shown, Clock.gameHour);
		Assert.Equal(morning, TimeManager.gameMorningFlag);
	}

	[Fact]
	public void HourTwentyFourStartsTheNextDay()
	{
		Play();
		// Hour 24 wraps to 0 on the next update, moving the day, the day count and the weekday
		// forward by one.
		Clock.gameHourForCalc = Clock.gameHour = 24;
		Clock.UpdateTime();
		Assert.Equal(0, Clock.gameHourForCalc);
		Assert.Equal(2, Clock.gameDay);
		Assert.Equal(2, Clock.gameDayRecord);
		Assert.Equal(Date.tuesday, Clock.todayDate);
	}

	[Fact]
	public void ClockStandsWhileStoppedOrPaused()
	{
		Play();
		int hour = Clock.gameHourForCalc;
		Clock.stopGame = true;
		// Both stopGame and pauseTime hold the clock still for 100 frames; it moves again once
		// both are cleared.
		Do("frames 100");
		Assert.Equal(hour, Clock.gameHourForCalc);
		Clock.stopGame = false;
		Sub.pauseTime = true;
		Do("frames 100");
		Assert.Equal(hour, Clock.gameHourForCalc);
		Sub.pauseTime = false;
		Do("frames 100");
		Assert.NotEqual(hour, Clock.gameHourForCalc);
	}

	[Theory]
	[InlineData(8, "back0")]
	[InlineData(12, "back1")]
	[InlineData(14, "back1")]
	[InlineData(15, "back0")]
	[InlineData(17, "back2")]
	[InlineData(20, "back2")]
	[InlineData(21, "back3")]
	[InlineData(5, "back3")]
	[InlineData(6, "back0")]
	public void BackgroundFollowsTheHour(int hour, string sprite)
	{
		// The sampled hours show back0 in the morning and again at 15, back1 at midday, back2 from
		// 17 to 20, and back3 from 21 through the early hours until 6.
		Clock.gameHourForCalc = hour;
		Clock.ChangeBack();
		Assert.Equal(sprite, Clock.backImg.sprite.name);
	}

	// SaveScript

	[Fact]
	public void DeleteSavesRemovesEveryKeyThatSaveWrites()
	{
		Play();
		SaveScript.Instance.Save();
		// These are the eight keys one Save writes; DeleteSaves must remove them all, leaving no
		// .es2 file behind.
		string[] keys = { "gm", "bm", "tm", "pm", "sw", "sw2", "bml", "help" };
		Assert.All(keys, key => Assert.True(Saved(key)));
		SaveScript.Instance.DeleteSaves();
		Assert.Empty(Directory.GetFiles(folder, "*.es2"));
	}

	// StoryScript

	[Fact]
	public void BackOnTheFirstPagesStays()
	{
		// Back on the first story page and on the first tutorial page stays at index 0 and keeps
		// the same page on screen.
		Do("press StartButton", "press StoryPrevBtn");
		Assert.Equal(0, Story.curStoryTextNum);
		Assert.Contains("StoryText: 주인공은", Screen());
		Do("press StorySkipBtn", "press TutoPrevBtn");
		Assert.Equal(0, Story.tutoMsgNum);
		Assert.Contains("[튜토리얼]", Screen());
	}

	[Fact]
	public void EzTutorialCountsPastTheLastPageAndNoLeavesThePanelOpen()
	{
		Play();
		Sub.nowTuto = true;
		// Four calls to ezTutNext keep the tutorial open; the fifth closes it and sets the page
		// index back to 0.
		for(int i = 0; i < 4; i++)
		{
			Story.ezTutNext();
		}
		Assert.True(Sub.nowTuto);
		Story.ezTutNext();
		Assert.False(Sub.nowTuto);
		Assert.Equal(0, Story.tutoMsgNum);
		Story.ezTutStart();
		Sub.nowTuto = true;
		// ezTutNo clears the tutorial flag but leaves the panel active.
		Story.ezTutNo();
		Assert.False(Sub.nowTuto);
		Assert.True(Story.eztutpanel.activeSelf);
	}

	[Theory]
	[InlineData("Korean", "드디어 소녀는 목표를 달성했다.", "게임 목표를 달성했습니다")]
	[InlineData("English", "Finally the girl achieved her goal.", "You reached the goal of the game! Congratulations!")]
	public void EndingStoryFollowsTheLanguageAndItsCloseRaisesTheEnding(string lang, string story, string ending)
	{
		Play();
		Do("press ChangeLang " + lang);
		Sub.pauseTime = true;
		// The ending text follows the chosen language. Closing it clears pauseTime, and the goal
		// message appears on the next frame.
		Story.ezEndStory();
		Assert.Contains(story, Story.endStoryText.Text);
		Assert.True(Story.endStoryPM.activeSelf);
		Story.ezEndYesNoBtn();
		Assert.False(Sub.pauseTime);
		Do("frames 1");
		Assert.Contains(ending, Screen());
	}

	// UIManager

	[Fact]
	public void SwitchedOffTogglesChangeNeitherSpeedNorLanguage()
	{
		Paid();
		// A fresh toggle on an object named 1 leaves the speed at 5; renamed English, it leaves
		// the language Korean. ChangeLang with Chinese leaves Localizatron on Korean.
		UnityEngine.UI.Toggle off = new GameObject("1").AddComponent<UnityEngine.UI.Toggle>();
		UIManager.Instance.SpeedChange(off);
		Assert.Equal(5f, Clock.workTimeSpeed);
		off.gameObject.name = "English";
		UIManager.Instance.OptionChangeLang(off);
		Assert.Equal(Language.Korean, Game.lang);
		UIManager.Instance.ChangeLang("Chinese");
		Assert.Equal("Korean", Localizatron.Instance.GetCurrentLanguage());
	}

	[Theory]
	[InlineData("AdvertiseBtn")]
	[InlineData("BusinessPlanBtn")]
	[InlineData("InformationBtn")]
	[InlineData("FaxBtn")]
	public void ToolbarMethodsOpenOneWindowButNotDuringTheTutorial(string method)
	{
		// While the tutorial is open, none of the four toolbar handlers opens a window.
		Do("press StartButton", "press StorySkipBtn", "press " + method);
		Assert.False(Sub.openAdsWin || Sub.openOrderWin || SubWindow2.Instance().openAdminWin || SubWindow2.Instance().openInfoWin);
		Do("press TutoSkip");
		// Once the tutorial is skipped, the handler closes the make-book window and exactly one of
		// the four toolbar windows ends up open.
		Sub.openMakeWin = true;
		Do("press " + method);
		Assert.False(Sub.openMakeWin);
		bool[] open = { Sub.openAdsWin, SubWindow2.Instance().openAdminWin, SubWindow2.Instance().openInfoWin, Sub.openOrderWin };
		Assert.Equal(1, open.Count(o => o));
	}

	// SoundManager

	[Theory]
	[InlineData(GameState.MainMenu, "title")]
	[InlineData(GameState.Paused, "paused")]
	[InlineData(GameState.GameOver, "gameover")]
	[InlineData(GameState.GameClear, "victory")]
	[InlineData(GameState.Starting, "title")]
	public void MusicFollowsTheGameState(GameState state, string clip)
	{
		Game.State = state;
		// Setting the state picks the clip: Starting shares the title clip, while Paused, GameOver
		// and GameClear each have their own.
		Assert.Equal(clip, SoundManager.Instance().GetAudio().name);
	}

	[Fact]
	public void PlayMusicDoesNotLoopAndTheNextTrackFollows()
	{
		Play();
		Do("frames 30");
		// Music plays without looping. When it is stopped, another bgm track starts within 30
		// frames.
		Assert.False(Music.loop);
		Music.Stop();
		Do("frames 30");
		Assert.True(Music.isPlaying);
		Assert.StartsWith("bgm", Music.clip.name);
	}

	[Fact]
	public void SoundOffAlsoTurnsEffectsOff()
	{
		// Turning sound off also turns effects off, so playing an effect creates no new
		// SoundSource object.
		SoundManager.Instance().SoundTurnOnOff(false);
		Assert.False(SoundManager.Instance().curEffectOn);
		int effects = Count("SoundSource");
		SoundManager.Instance().Play(SoundManager.Instance().errorEffect, false);
		Assert.Equal(effects, Count("SoundSource"));
	}

	// AudioManager

	[Fact]
	public void StopWithNameStopsEveryCopyOfTheClip()
	{
		AudioManager audio = AudioManager.Instance();
		// Both bgm copies stop, while the click playing between them keeps playing.
		audio.Play("bgm", true);
		audio.Play("click", true);
		audio.Play("bgm", true);
		audio.stopWithName("bgm");
		Do("frames 1");
		Assert.Empty(Playing("bgm"));
		Assert.Single(Playing("click"));
	}

	[Fact]
	public void StaticPlayWithQuitCurrentReplacesTheRunningCopy()
	{
		AudioManager audio = AudioManager.Instance();
		audio.StaticPlay("bgm", true, false);
		AudioSource first = Playing("bgm").Single();
		// With quitCurrent set, the running bgm is replaced by a new source and not just left as
		// it was.
		audio.StaticPlay("bgm", true, true);
		Do("frames 1");
		Assert.NotSame(first, Playing("bgm").Single());
	}

	[Fact]
	public void UnknownClipNameThrowsAndSoundOffPausesTheListener()
	{
		// An unknown clip name throws instead of playing nothing. Turning sound off pauses the
		// global AudioListener one frame later.
		Assert.Throws<KeyNotFoundException>(() => AudioManager.Instance().Play("nothing", false));
		AudioManager.Instance().TurnSoundOn(false);
		Do("frames 1");
		Assert.True(AudioListener.pause);
		AudioManager.Instance().TurnSoundOn(true);
		Do("frames 1");
		Assert.False(AudioListener.pause);
	}

	// ScoreManager

	[Theory]
	[InlineData(new[] { 5 }, 5)]
	[InlineData(new[] { 5, 9 }, 9)]
	[InlineData(new[] { 9, 5 }, 9)]
	[InlineData(new[] { 0, -3 }, 0)]
	public void HighScoreKeepsTheHighest(int[] scores, int high)
	{
		foreach(int score in scores)
		{
			// The highest value stays stored no matter the order: 9 then 5 keeps 9, and 0 then −3
			// keeps 0.
			ScoreManager.Instance().SetHighScore("s", score);
		}
		Assert.Equal(high, ScoreManager.Instance().GetHighScore("s"));
	}

	[Fact]
	public void StageScoreIsSetAndUnknownHighScoreIsZero()
	{
		// SetStageScore replaces the value and AddStageScore adds to it, so 8 then +2 gives 10. A
		// stage with no high score reads as 0.
		ScoreManager.Instance().SetStageScore(8);
		ScoreManager.Instance().AddStageScore(2);
		Assert.Equal(10, ScoreManager.Instance().GetStageScore());
		Assert.Equal(0, ScoreManager.Instance().GetHighScore("none"));
	}

	// BookMakeLine's saved state

	[Fact]
	public void SavedLinesComeBackActiveWithTheirCopies()
	{
		Play();
		BookMakeLine line = BookMakeLine.Instance();
		line.IncreaseLine();
		line.StartMake(9, BookMarket.Instance().books[1], 2, "new", 3000);
		line.SaveState();
		line.ResetLine(2);
		line.LoadState();
		Assert.True(line.line2active);
		Assert.False(line.line1active);
		Assert.Equal("돈의 흐름", line.line2Name.text);
		Assert.Equal("3000부", line.line2Many.text);
		Assert.False(line.line2btn.interactable);
		Assert.Equal("터치하여 책 만들기", line.line1Name.text);
	}

	[Fact]
	public void UnsavedLinesLoadIdle()
	{
		Play();
		BookMakeLine line = BookMakeLine.Instance();
		line.StartMake(4, BookMarket.Instance().books[0], 1, "new", 1000);
		line.LoadState();
		Assert.False(line.line1active);
		Assert.Equal("0일 남음", line.line1Day.text);
		Assert.True(line.line1btn.interactable);
	}
}
