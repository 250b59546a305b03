using UnityEngine;

/// <summary>
/// Keeps one persistent object across scene loads.
/// </summary>
public class DontDestroy : MonoBehaviour {

	static DontDestroy instance;

	void Awake () {
		if (instance == null) {
			instance = this;
		} else if (instance != null && instance.gameObject != this.gameObject) {
			Destroy(this.gameObject);
		}

		// Also runs for a duplicate that was just marked for destruction; Destroy takes effect at
		// the end of the frame.
		DontDestroyOnLoad (this.gameObject);
	}

	public static DontDestroy Instance()
	{
		return instance;
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
