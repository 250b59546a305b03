using UnityEngine;

/// <summary>
/// Holds event message strings set in the inspector; it has no behaviour yet.
/// </summary>
public class EventManager : MonoBehaviour {

	public string[] eventMessages;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
