using UnityEngine;

/// <summary>
/// Title-screen start button; on tap it does what the title's Start button does: it hides the
/// title and hands over to the story's start, so that a No in the new-game box shows it again.
/// </summary>
public class StartBtnScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
		gameObject.GetComponent<UIButton>().AddInputDelegate(this.StartGame);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void StartGame(ref POINTER_INFO point){
		if(point.evt == POINTER_INFO.INPUT_EVENT.TAP){			
			
			UIManager.Instance.StartButton();
		}
	}
}
