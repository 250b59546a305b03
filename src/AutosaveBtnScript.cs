/*
 * When its two-state toggle button is tapped, turns autosave on or off through TimeManager.
 * Nothing happens while any panel, popup, help screen, tutorial, game stop or pause is active.
 */
using UnityEngine;

public class AutosaveBtnScript : MonoBehaviour {
	// Use this for initialization
	void Start () {
		gameObject.GetComponent<UIStateToggleBtn>().AddInputDelegate(this.AutoSave);

	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	
	public void AutoSave(ref POINTER_INFO point){
		if(!SubWindow.Instance().nowTuto && !SubWindow.Instance().openMakeWin && !SubWindow.Instance().openAdsWin && !SubWindow.Instance().openOrderWin
		&& !SubWindow2.Instance().openAdminWin && !HelpScript.Instance().nowHelp && !SubWindow2.Instance().openInfoWin && !SubWindow.Instance().openPopUp
		&& !TimeManager.Instance().stopGame  && !SubWindow.Instance().pauseTime){
		if(point.evt == POINTER_INFO.INPUT_EVENT.TAP){
			// State "AutosaveOn" leads to turning autosave off and "AutosaveOff" to turning it on;
			// any other state name does nothing.
			if(gameObject.GetComponent<UIStateToggleBtn>().StateName == "AutosaveOn"){
				TimeManager.Instance().ASTurnOnOff(false);
			}else if(gameObject.GetComponent<UIStateToggleBtn>().StateName == "AutosaveOff"){
				TimeManager.Instance().ASTurnOnOff(true);
				}
			}
		}
	}
}
