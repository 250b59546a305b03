/*
 * Each accepted tap flips the order window flag and clears the ads, make, admin and info flags. It
 * also plays the general button sound.
 */
using UnityEngine;

public class OrderBtnScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
		gameObject.GetComponent<UIButton>().AddInputDelegate(this.OrderOpen);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void OrderOpen(ref POINTER_INFO point){
		// Taps do nothing during a tutorial, a story or while the store window is open.
		if(!SubWindow.Instance().nowTuto &&!StoryScript.nowStory  && !SubWindow.Instance().openStoreWin){
			if(point.evt == POINTER_INFO.INPUT_EVENT.TAP){  
				SubWindow.Instance().openOrderWin = !SubWindow.Instance().openOrderWin;
				SubWindow.Instance().openAdsWin = false;
				SubWindow.Instance().openMakeWin = false;
				SubWindow2.Instance().openAdminWin = false;
				SubWindow2.Instance().openInfoWin = false;
				SoundManager.Instance().Play(SoundManager.Instance().generalBtnEffect, false);
			}
		}
	}
}
