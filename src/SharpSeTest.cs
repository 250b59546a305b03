/*
 * Writes a TestClass to test.xml with SharpSerializer on start and reloads it when the S key is
 * pressed, logging the value each time.
 */
using UnityEngine;
using Polenter.Serialization;

public class SharpSeTest : MonoBehaviour {

	public TestClass sharpClass = new TestClass();
	public int sharpInt;


	private SharpSerializer serializer = new SharpSerializer();


	// Use this for initialization
	void Start () {
		sharpClass.some = 3;
		// Replaces the 3 set above with the inspector value.
		sharpClass.some = sharpInt;


		serializer.Serialize(sharpClass, "test.xml");

		Debug.Log(sharpClass.some);
	}

	void LoadSharp()
	{
		sharpClass = (TestClass) serializer.Deserialize("test.xml");
		Debug.Log(sharpClass.some);
	}

	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown("s"))
		{
			LoadSharp();
		}
	}
}
