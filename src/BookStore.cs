/*
 * BookStore's methods have empty bodies, so it changes no state. BookStoreClass is a plain holder
 * for one store's name, fame, type, scale, reorder point, stock total and book list.
 */
using UnityEngine;
using System.Collections.Generic;

public class BookStore : MonoBehaviour {

	BookStoreClass totalStore = new BookStoreClass();

	// Use this for initialization
	void Start () {
		StoreSet ();
	}

	void StoreSet()
	{
	}

	// Update is called once per frame
	void Update () {
	}

	void BookDemand()
	{
	}

	public void Order()
	{
	}
}
public class BookStoreClass{
	public string Name;
	public int Fame;
	public string type;
	public int scale;
	public int reOrderPoint;
	public int allStock;
	public List<Book> bookList = new List<Book>();
}
