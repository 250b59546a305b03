using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host's loop: starts the scene, runs frames and carries out the typed commands that
/// DESIGN.md lists. Tests drive the game through the same calls.
/// </summary>
public static class Host
{
	/// <summary>The components whose public methods a uGUI button's OnClick may call, in the order they are searched.</summary>
	static readonly Type[] uiTargets = { typeof(SaveScript), typeof(UIManager), typeof(StoryScript), typeof(GameManager) };

	/// <summary>Drops the previous scene, points the saves at saveFolder (if given), builds the title scene and runs its first frame.</summary>
	public static void Start(string saveFolder)
	{
		Engine.Reset();
		if(saveFolder != null)
		{
			Application.persistentDataPath = saveFolder;
		}
		// The game is a phone game: the host plays an Android phone, whose back key is Escape.
		Application.platform = RuntimePlatform.Android;
		Engine.BuildScene = Scene.Build;
		Scene.Build(0);
		Engine.Frame();
	}

	/// <summary>Carries out one command line and returns what it prints.</summary>
	public static string Do(string line)
	{
		string[] parts = line.Trim().Split(' ', 2);
		string arg = parts.Length > 1 ? parts[1].Trim() : "";
		switch(parts[0])
		{
		case "": return "";
		case "frames": Frames(int.Parse(arg)); return "";
		case "days": return Days(int.Parse(arg));
		case "tap": return Tap(arg);
		case "click":
			Engine.QueueClick(arg);
			return Settle("no button with \"" + arg + "\"");
		case "select":
			UIScrollList list = Visible<UIScrollList>().FirstOrDefault(l => l.Select(arg));
			if(list != null)
			{
				Engine.Frame();
				return "";
			}
			Engine.QueueChoice(arg);
			return Settle("nothing to select with \"" + arg + "\"");
		case "press": return Press(arg);
		case "key":
			Engine.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), arg, true));
			Frame();
			return "";
		case "screen": return Screen();
		default: return "unknown command: " + parts[0];
		}
	}

	public static void Frames(int count)
	{
		for(int i = 0; i < count && !Engine.QuitRequested; i++)
		{
			Engine.Frame();
		}
	}

	/// <summary>Runs frames until count more game days have passed, or says where the clock stood still.</summary>
	public static string Days(int count)
	{
		int start = TimeManager.Instance().gameDayRecord;
		int idle = 0;
		while(TimeManager.Instance().gameDayRecord < start + count)
		{
			int day = TimeManager.Instance().gameDayRecord, hour = TimeManager.Instance().gameHourForCalc;
			Engine.Frame();
			idle = day == TimeManager.Instance().gameDayRecord && hour == TimeManager.Instance().gameHourForCalc ? idle + 1 : 0;
			if(idle > 300 || Engine.QuitRequested)
			{
				return "the clock stands at day " + TimeManager.Instance().gameDayRecord;
			}
		}
		return "";
	}

	/// <summary>An EZ GUI tap on the control of the visible object name, then one frame.</summary>
	public static string Tap(string name)
	{
		AutoSpriteControlBase control = Visible<AutoSpriteControlBase>().FirstOrDefault(c => c.name == name);
		if(control == null)
		{
			return "no visible control " + name;
		}
		control.Tap();
		Frame();
		return "";
	}

	/// <summary>
	/// What a uGUI button's OnClick does: the public method name of a scene component (Class.Method
	/// picks the class), given arg as a string, a bool, a number or the Toggle of that name switched on.
	/// </summary>
	public static string Press(string command)
	{
		string[] parts = command.Split(' ', 2);
		string name = parts[0], arg = parts.Length > 1 ? parts[1].Trim() : null;
		foreach(Type type in uiTargets)
		{
			string method = name.StartsWith(type.Name + ".") ? name.Substring(type.Name.Length + 1) : name;
			MethodInfo info = type.GetMethod(method, BindingFlags.Public | BindingFlags.Instance);
			Component target = Live<Component>().FirstOrDefault(c => c.GetType() == type);
			if(info == null || target == null || method.Contains('.'))
			{
				continue;
			}
			object[] args = info.GetParameters().Select(p => Argument(p.ParameterType, arg)).ToArray();
			info.Invoke(target, args);
			Frame();
			return "";
		}
		return "no UI method " + name;
	}

	static object Argument(Type type, string arg)
	{
		if(type == typeof(Toggle))
		{
			Toggle toggle = Live<Toggle>().First(t => t.name == arg);
			toggle.isOn = true;
			return toggle;
		}
		return type == typeof(string) ? arg : Convert.ChangeType(arg, type);
	}

	/// <summary>One frame; after a scene load one more, so that the new scene's Starts have run.</summary>
	static void Frame()
	{
		GameManager before = GameManager.Instance();
		Engine.Frame();
		if(GameManager.Instance() != before)
		{
			Engine.Frame();
		}
	}

	/// <summary>Runs the frame that takes the queued click or choice, then one more so that the screen shows its result.</summary>
	static string Settle(string missed)
	{
		Engine.Frame();
		bool consumed = Engine.Consumed;
		Frame();
		return consumed ? "" : missed;
	}

	/// <summary>What the screen shows: the texts of active objects, visible widgets, toggles and list items, then the IMGUI lines of the last frame.</summary>
	public static string Screen()
	{
		StringBuilder screen = new StringBuilder();
		foreach(GameObject go in Engine.Objects.Where(o => o != null && o.activeInHierarchy).ToList())
		{
			foreach(Text text in go.GetComponents<Text>().Where(t => !string.IsNullOrEmpty(t.text)))
			{
				screen.AppendLine(go.name + ": " + text.text);
			}
			foreach(SpriteText text in go.GetComponents<SpriteText>().Where(t => !string.IsNullOrEmpty(t.Text)))
			{
				screen.AppendLine(go.name + ": " + text.Text);
			}
			foreach(Toggle toggle in go.GetComponents<Toggle>())
			{
				screen.AppendLine("toggle " + go.name + (toggle.isOn ? " [x]" : " [ ]"));
			}
			foreach(AutoSpriteControlBase control in go.GetComponents<AutoSpriteControlBase>())
			{
				UIStateToggleBtn state = control as UIStateToggleBtn;
				screen.AppendLine("(" + go.name + (state != null ? ": " + state.StateName : "") + ")");
			}
			foreach(UIScrollList list in go.GetComponents<UIScrollList>())
			{
				for(int i = 0; i < list.Count; i++)
				{
					screen.AppendLine("  - " + list.GetItem(i).Text);
				}
			}
		}
		foreach(string line in Engine.GuiLines)
		{
			screen.AppendLine(line);
		}
		return Regex.Replace(screen.ToString(), "</?(color|b|i|size)(=[^>]*)?>", "").TrimEnd();
	}

	static IEnumerable<T> Live<T>() where T : Component
	{
		return Engine.Objects.Where(o => o != null).SelectMany(o => o.GetComponents<T>()).ToList();
	}

	static IEnumerable<T> Visible<T>() where T : Component
	{
		return Live<T>().Where(c => c.gameObject.activeInHierarchy);
	}
}
