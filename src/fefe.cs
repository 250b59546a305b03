using UnityEngine;

/// <summary>
/// Empty behaviour; attaching it has no effect each frame.
/// </summary>
public class fefe : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
    }
	
    // Update is called once per frame
    void Update()
    {
    }
}
