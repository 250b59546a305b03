using UnityEngine;

/// <summary>
/// Shows and hides the help panel. nowHelp follows the panel, so the toolbar guards that read it
/// and the panel never disagree. Only one instance is kept.
/// </summary>
public class HelpScript : MonoBehaviour
{
	private static HelpScript instance; //단일화를 위한 instance 객체

	public GameObject helpPanel;

	public bool nowHelp
	{
		get { return helpPanel.activeSelf; }
	}

	void Awake()
	{
		if(instance != null && instance != this)
		{
			Destroy(gameObject);
			return;
		}
		instance = this;
	}

	public static HelpScript Instance()
	{
		return instance;
	}

	public void ToggleHelp()
	{
		helpPanel.SetActive(!helpPanel.activeSelf);
	}
}
