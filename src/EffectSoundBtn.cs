/*
 * When its two-state toggle button is tapped, switches sound effects on or off through
 * SoundManager. Nothing happens while any panel, popup, help screen, tutorial or game stop is
 * active.
 */
using UnityEngine;

public class EffectSoundBtn : MonoBehaviour {

	// Use this for initialization
	void Start () {
		gameObject.GetComponent<UIStateToggleBtn>().AddInputDelegate(this.eSound);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void eSound(ref POINTER_INFO point){
				if(!SubWindow.Instance().nowTuto && !SubWindow.Instance().openMakeWin && !SubWindow.Instance().openAdsWin && !SubWindow.Instance().openOrderWin
		&& !SubWindow2.Instance().openAdminWin && !HelpScript.Instance().nowHelp && !SubWindow2.Instance().openInfoWin && !SubWindow.Instance().openPopUp
		&& !TimeManager.Instance().stopGame ){
		if(point.evt == POINTER_INFO.INPUT_EVENT.TAP){
			// "EffectOn" leads to turning effects off and "EffectOff" to turning them on. Unlike
			// the guard in AutoSave, a paused game does not block this.
			if(gameObject.GetComponent<UIStateToggleBtn>().StateName == "EffectOn"){
			
				SoundManager.Instance().EffectTurnOnOff(false);
			}else if(gameObject.GetComponent<UIStateToggleBtn>().StateName == "EffectOff"){

				SoundManager.Instance().EffectTurnOnOff(true);
				}
			}
		}
	}
}
