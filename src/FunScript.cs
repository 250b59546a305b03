using UnityEngine;

/// <summary>
/// Component with an empty Start.
/// </summary>
public class FunScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
}

/// <summary>
/// Serializable class holding a single int field.
/// </summary>
[System.Serializable]
public class TestClass{
	public  int some;
}
