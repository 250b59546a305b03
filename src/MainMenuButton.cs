using UnityEngine;

/// <summary>
/// Sends the game back to the main menu on tap, with no guard on open windows.
/// </summary>
public class MainMenuButton : MonoBehaviour {

	// Use this for initialization
	void Start () {
		gameObject.GetComponent<UIButton>().AddInputDelegate(this.MainMenu);

	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void MainMenu(ref POINTER_INFO point){
		if(point.evt == POINTER_INFO.INPUT_EVENT.TAP){	
			GameManager.Instance().ReturnToMain();
		}
	}
}
