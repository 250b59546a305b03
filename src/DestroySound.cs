using UnityEngine;

/// <summary>
/// Destroys its object after its audio clip has played, or after 1 second if it has no clip.
/// </summary>
public class DestroySound : MonoBehaviour {

	float leng;
	AudioSource au;
	// Use this for initialization
	void Start () {
		au = GetComponent<AudioSource>();
		// Throws if the object has no AudioSource, since au would be null.
		if (au.clip != null) {
			leng = au.clip.length;
			Invoke ("Destroy", leng);
		} else {
			Invoke ("Destroy", 1f);
		}
	}

	void Destroy()
	{
		Destroy (gameObject);
	}

	// Update is called once per frame
	void Update () {
	}
}
