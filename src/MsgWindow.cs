using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The message window: every game event is written here with its kind, and the most recent ones
/// are drawn at the bottom of the screen. Only one instance is kept.
/// </summary>
public class MsgWindow : MonoBehaviour
{
	private static MsgWindow instance; //단일화를 위한 instance 객체

	public class Message
	{
		public string text;
		public msgType type;
	}

	/// <summary>
	/// Every message since the last ClearMsg, oldest first.
	/// </summary>
	public List<Message> messages = new List<Message>();
	public int shownCount = 5;
	public float lineHeight = 30f;

	void Awake()
	{
		// A second copy destroys its own GameObject, so the first instance stays the one that
		// Instance() hands back.
		if(instance != null && instance != this)
		{
			Destroy(gameObject);
			return;
		}
		instance = this;
	}

	public static MsgWindow Instance()
	{
		return instance;
	}

	public static void SystemMsg(string text, msgType type)
	{
		Instance().messages.Add(new Message { text = text, type = type });
	}

	public void ClearMsg()
	{
		messages.Clear();
	}

	void OnGUI()
	{
		// The newest message is on the bottom line.
		int first = Mathf.Max(0, messages.Count - shownCount);
		for(int i = first; i < messages.Count; i++)
		{
			float y = Screen.height - lineHeight * (messages.Count - i);
			GUI.Label(new Rect(10, y, Screen.width - 20, lineHeight), messages[i].text);
		}
	}
}
