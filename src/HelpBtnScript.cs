/*
 * On a tap, plays the simple button sound and toggles help through HelpScript. Nothing happens
 * while a tutorial, any of the four panels, a popup or a pause is active.
 */
using UnityEngine;

public class HelpBtnScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
		gameObject.GetComponent<UIButton>().AddInputDelegate(this.HelpOpen);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void HelpOpen(ref POINTER_INFO point){

		// Story and store state are not part of this guard.
		if(!SubWindow.Instance().nowTuto && !SubWindow.Instance().openMakeWin && !SubWindow.Instance().openAdsWin && !SubWindow.Instance().openOrderWin
			&& !SubWindow2.Instance().openAdminWin && !SubWindow2.Instance().openInfoWin && !SubWindow.Instance().openPopUp && !SubWindow.Instance().pauseTime){

		if(point.evt == POINTER_INFO.INPUT_EVENT.TAP){
			SoundManager.Instance().Play(SoundManager.Instance().simpleBtnEffect, false);
			HelpScript.Instance().ToggleHelp();
				}
		}
	}
}
