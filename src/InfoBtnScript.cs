/*
 * Each accepted tap flips the info window flag and clears the order, make, ads and admin flags.
 * Taps are ignored during a tutorial, a story or an open store.
 */
using UnityEngine;

public class InfoBtnScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
		gameObject.GetComponent<UIButton>().AddInputDelegate(this.InfoOpen);

	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	
	public void InfoOpen(ref POINTER_INFO point){
		
		if(!SubWindow.Instance().nowTuto && !StoryScript.nowStory && !SubWindow.Instance().openStoreWin){
			if(point.evt == POINTER_INFO.INPUT_EVENT.TAP){
				SubWindow2.Instance().openInfoWin = !SubWindow2.Instance().openInfoWin;
				SubWindow.Instance().openOrderWin = false;
				SubWindow.Instance().openMakeWin = false;
				SubWindow.Instance().openAdsWin = false;
				SubWindow2.Instance().openAdminWin = false;
				// infoStep goes back to 1 on every accepted tap, whether the window is opening or
				// closing.
				SubWindow2.Instance().infoStep = 1;
				SoundManager.Instance().Play(SoundManager.Instance().generalBtnEffect, false);
			}
		}
	}
}
