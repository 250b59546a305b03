/*
 * On a tap, sets TimeManager.workTimeSpeed according to the toggle button's current state. In the
 * free version the button deactivates itself at start.
 */
using UnityEngine;

public class SpeedAdjustBtn : MonoBehaviour {
	// Use this for initialization
	void Start () {
		if(GameManager.Instance().freeVersion){
			// The object is deactivated here, but the input delegate below is still added.
			gameObject.SetActive(false);
		}
		gameObject.GetComponent<UIStateToggleBtn>().AddInputDelegate(this.Speed);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	
	public void Speed(ref POINTER_INFO point){
		if(!SubWindow.Instance().nowTuto && !SubWindow.Instance().openMakeWin && !SubWindow.Instance().openAdsWin && !SubWindow.Instance().openOrderWin
		&& !SubWindow2.Instance().openAdminWin && !HelpScript.Instance().nowHelp && !SubWindow2.Instance().openInfoWin && !SubWindow.Instance().openPopUp
		&& !TimeManager.Instance().stopGame && !SubWindow.Instance().pauseTime){
		if(point.evt == POINTER_INFO.INPUT_EVENT.TAP){
			// States map to speeds as 1xSpeed to 5, 2xSpeed to 7.5 and 3xSpeed to 2.5. An unknown
			// state name leaves the speed unchanged.
			if(gameObject.GetComponent<UIStateToggleBtn>().StateName == "1xSpeed"){
			
				TimeManager.Instance().workTimeSpeed = 5;
			}else if(gameObject.GetComponent<UIStateToggleBtn>().StateName == "2xSpeed"){
				
				TimeManager.Instance().workTimeSpeed = 7.5F;
			}else if(gameObject.GetComponent<UIStateToggleBtn>().StateName == "3xSpeed"){
			
				TimeManager.Instance().workTimeSpeed = 2.5F;
			}
			
			}
		}
	}
}
