/*
 * Registers a tap handler that plays the general button sound and does nothing else. It acts only
 * when no tutorial, panel or popup is open.
 */
using UnityEngine;

public class LoadButton : MonoBehaviour {

	// Use this for initialization
	void Start () {
	gameObject.GetComponent<UIButton>().AddInputDelegate(this.Load);

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void Load(ref POINTER_INFO point){
		// This guard does not look at story or store state.
		if(!SubWindow.Instance().nowTuto && !SubWindow.Instance().openMakeWin && !SubWindow.Instance().openAdsWin && !SubWindow.Instance().openOrderWin
			&& !SubWindow2.Instance().openAdminWin && !SubWindow2.Instance().openInfoWin && !SubWindow.Instance().openPopUp){
			if(point.evt == POINTER_INFO.INPUT_EVENT.TAP){
				SoundManager.Instance().Play(SoundManager.Instance().generalBtnEffect, false);
				
			}
		}
	}
}
