using UnityEngine;

/// <summary>
/// Plays the simple click sound for panel-changing buttons, on tap only.
/// </summary>
public class ButtonClickSound : MonoBehaviour {

	// Use this for initialization
	void Start () {
		gameObject.GetComponent<UIBtnChangePanel>().AddInputDelegate(this.Sound);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void Sound(ref POINTER_INFO point){
		if(point.evt == POINTER_INFO.INPUT_EVENT.TAP){
			SoundManager.Instance().Play(SoundManager.Instance().simpleBtnEffect, false);
		}
	}
}
