using UnityEngine;

/// <summary>
/// Manual save button, accepted only when no window, popup, pause or stopped game is active.
/// </summary>
public class SaveButton : MonoBehaviour {

	// Use this for initialization
	void Start () {
	gameObject.GetComponent<UIButton>().AddInputDelegate(this.Save);

	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void Save(ref POINTER_INFO point){
		if(!SubWindow.Instance().nowTuto && !SubWindow.Instance().openMakeWin && !SubWindow.Instance().openAdsWin && !SubWindow.Instance().openOrderWin
			&& !SubWindow2.Instance().openAdminWin && !SubWindow2.Instance().openInfoWin && !SubWindow.Instance().openPopUp && !SubWindow.Instance().pauseTime
			&& !TimeManager.Instance().stopGame){
			if(point.evt == POINTER_INFO.INPUT_EVENT.TAP){
				SoundManager.Instance().Play(SoundManager.Instance().generalBtnEffect, false);
				// The game is saved first, then SavebyBtn marks that this save came from the button.
				SaveScript.Instance.Save();
				GameManager.SavebyBtn = true;
			}
		}
	}
}
