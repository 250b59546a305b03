/*
 * Declares enumerations for weekdays, message kinds, timer modes and start points, languages, book
 * genres, staff roles and game state, plus an interface that takes a GUIStyle in two steps.
 */
using UnityEngine;

/// <summary>
/// Ordinals run from monday = 0 to sunday = 6, so casting the int 0 gives monday.
/// </summary>
public enum Date
{
    monday, tuesday, wednesday, thursday, friday, saturday, sunday
}

public enum msgType
{
	order, news, events, staff, accounting, etc
}

public enum ORTimerMode
{
	Normal, Pattern
}

public enum ORTimerStart
{
	DontStart, Awake, Start
}

public interface ILabelParameter
{
	void Backup(GUIStyle style);
	void Update(GUIStyle style);
}

public enum Language
{
	Korean, English, Chinese
}

public enum BookGenre
{
	novel, poetry, culturalS,				//culturalS <= 문화/사회
		economic, socialS,
		naturalS, tech, history,
		selfEdu, child, study, art, travel,
		living, sports, magazine, dictionary,
		cartoon, foreign, textBook, government,
		university, cook, health, computer
}

public enum StaffType
{
	Editing, Design, Manage, Sales, Plan
}

public enum GameState
{
    MainMenu, Starting, Playing, Paused, GameOver, GameClear
}
