using UnityEngine;

/// <summary>
/// Records which owned book is selected in the scroll list.
/// </summary>
public class BookPrefabScript : MonoBehaviour {

	public UIScrollList booklist;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void SelectedBook(){
		// The list item's Data must hold a boxed int, or the cast throws.
		SubWindow.Instance().chosenOwnBook =(int) booklist.SelectedItem.Data;
	}
}
