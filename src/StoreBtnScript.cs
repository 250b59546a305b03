/*
 * On a tap outside a tutorial or story, clears the other four panel flags and plays the general
 * button sound. It then closes the store if it is open, or sets it up through SetEzStore
 * otherwise.
 */
using UnityEngine;

public class StoreBtnScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
		gameObject.GetComponent<UIButton>().AddInputDelegate(this.StoreOpen);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void StoreOpen(ref POINTER_INFO point){
		if(!SubWindow.Instance().nowTuto &&!StoryScript.nowStory){
			if(point.evt == POINTER_INFO.INPUT_EVENT.TAP){
				SubWindow.Instance().openAdsWin = false;
				SubWindow.Instance().openOrderWin = false;
				SubWindow.Instance().openMakeWin = false;
				SubWindow2.Instance().openAdminWin = false;
				SubWindow2.Instance().openInfoWin = false;
				SoundManager.Instance().Play(SoundManager.Instance().generalBtnEffect, false);
				// Clearing the other flags does not touch openStoreWin, so this still reflects the
				// state from before the tap.
				if(SubWindow.Instance().openStoreWin){
					SubWindow.Instance().CloseStore();
				}else{
					SubWindow.Instance().SetEzStore();
				}
			}
		}
	}
}
