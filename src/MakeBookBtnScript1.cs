using UnityEngine;

public class MakeBookBtnScript1 : MonoBehaviour {

	// Use this for initialization
	void Start () {
		gameObject.GetComponent<UIButton>().AddInputDelegate(this.MakeBookOpen);

	}

	// Update is called once per frame
	void Update () {
	
	}
	
	public void MakeBookOpen(ref POINTER_INFO point){
	// The guard requires the make window to be closed, so the flip below can only open it, never
	// close it.
	if(!SubWindow.Instance().nowTuto && !SubWindow.Instance().openMakeWin && !SubWindow.Instance().openAdsWin 
		&& !SubWindow.Instance().openOrderWin && !SubWindow2.Instance().openAdminWin && !SubWindow2.Instance().openInfoWin && !SubWindow.Instance().openPopUp)
			{
				if(point.evt == POINTER_INFO.INPUT_EVENT.TAP){
					SubWindow.Instance().openMakeWin = !SubWindow.Instance().openMakeWin;
					SubWindow.Instance().openAdsWin = false;
					SubWindow.Instance().openOrderWin = false;
					SubWindow2.Instance().openAdminWin = false;
					SubWindow2.Instance().openInfoWin = false;
					SoundManager.Instance().Play(SoundManager.Instance().makeBookBtnEffect, false);
					// The line is set to 1 before SetBookMakeList runs.
					BookMakeLine.Instance().curMakeLine = 1;
					SubWindow.Instance().SetBookMakeList();
				}
		}
	}
}
