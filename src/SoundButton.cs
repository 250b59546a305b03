/*
 * When its two-state toggle button is tapped, turns sound on or off through
 * SoundManager.SoundTurnOnOff. Nothing happens while any panel, popup, help screen, tutorial, game
 * stop or pause is active.
 */
using UnityEngine;

public class SoundButton : MonoBehaviour {

	// Use this for initialization
	void Start () {
		gameObject.GetComponent<UIStateToggleBtn>().AddInputDelegate(this.Sound);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void Sound(ref POINTER_INFO point){
		if(!SubWindow.Instance().nowTuto && !SubWindow.Instance().openMakeWin && !SubWindow.Instance().openAdsWin && !SubWindow.Instance().openOrderWin
		&& !SubWindow2.Instance().openAdminWin && !HelpScript.Instance().nowHelp && !SubWindow2.Instance().openInfoWin && !SubWindow.Instance().openPopUp
		&& !TimeManager.Instance().stopGame && !SubWindow.Instance().pauseTime){
		if(point.evt == POINTER_INFO.INPUT_EVENT.TAP){
			// "SoundOn" leads to switching sound off and "SoundOff" to switching it on; other
			// state names are ignored.
			if(gameObject.GetComponent<UIStateToggleBtn>().StateName == "SoundOn"){
			
				SoundManager.Instance().SoundTurnOnOff(false);
			}else if(gameObject.GetComponent<UIStateToggleBtn>().StateName == "SoundOff"){

				SoundManager.Instance().SoundTurnOnOff(true);
				}
			}
		}
	}
}
