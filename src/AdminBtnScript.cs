/*
 * Registers a tap handler on this object's UIButton. Each accepted tap flips the admin window flag
 * on SubWindow2, clears the order, make, ads and info flags, and plays the general button sound.
 */
using UnityEngine;

public class AdminBtnScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
		gameObject.GetComponent<UIButton>().AddInputDelegate(this.AdminOpen);

	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void AdminOpen(ref POINTER_INFO point){
		// Taps are ignored during a tutorial, during a story, or while the store window is open.
		if(!SubWindow.Instance().nowTuto &&!StoryScript.nowStory  && !SubWindow.Instance().openStoreWin){
			if(point.evt == POINTER_INFO.INPUT_EVENT.TAP){
				SubWindow2.Instance().openAdminWin = !SubWindow2.Instance().openAdminWin;
				SubWindow.Instance().openOrderWin = false;
				SubWindow.Instance().openMakeWin = false;
				SubWindow.Instance().openAdsWin = false;
				SubWindow2.Instance().openInfoWin = false;
				SoundManager.Instance().Play(SoundManager.Instance().generalBtnEffect, false);
			}
		}
	}
}
