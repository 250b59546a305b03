using UnityEngine;

public class SaveScript : MonoBehaviour {
	
	public static SaveScript Instance;

	public bool deleteAllSaves;

	void Awake()
	{
		Instance = this;
	}

	// Use this for initialization
	void Start () {
		if(deleteAllSaves)
		{
			DeleteSaves();
		}
	}

	/// <summary>
	/// The keys must match those used in Save and Load.
	/// </summary>
	public void DeleteSaves()
	{
		ES2.Delete("gm");
		ES2.Delete("bm");
		ES2.Delete("tm");
		ES2.Delete("pm");
		ES2.Delete("sw");
		ES2.Delete("sw2");
		ES2.Delete("bml");
		ES2.Delete("help");
	}

	public void ManualSave()
	{
		Save();
		MsgWindow.SystemMsg(Singleton<Localizatron>.Instance.Translate("ManualSaved") , msgType.etc);
		SubWindow.Instance().PopupMsgFunc(Singleton<Localizatron>.Instance.Translate("ManualSaved"));
	}

	public void Save ()
	{
		ES2.Save(GetComponent<GameManager>(), "gm");
		ES2.Save(GetComponent<BookMarket>(), "bm");
		ES2.Save(GetComponent<TimeManager>(), "tm");
		ES2.Save(GetComponent<PublisherManager>(), "pm");
		ES2.Save(GetComponent<SubWindow>(), "sw");
		ES2.Save(GetComponent<SubWindow2>(), "sw2");
		ES2.Save(GetComponent<BookMakeLine>(), "bml");
		ES2.Save(GetComponent<HelpScript>(), "help");
		// BookMakeLine also keeps extra state outside the ES2 component save.
		BookMakeLine.Instance().SaveState();
	}
	
	public void Load()
	{
		// The presence of "gm" is taken as the marker for a whole save. The other keys are loaded
		// without checking.
		if(!ES2.Exists("gm"))
		{
			SubWindow.Instance().PopupMsgFunc(Singleton<Localizatron>.Instance.Translate("NoSaveExist"));
			return;
		}

		// The publisher is loaded first so SetBookImages can restore cover images that are not
		// serialized before other managers read the book list.
		ES2.Load<PublisherManager>("pm", GetComponent<PublisherManager>());
		SetBookImages();
		ES2.Load<GameManager>("gm", GetComponent<GameManager>());
		ES2.Load<BookMarket>("bm", GetComponent<BookMarket>());
		ES2.Load<TimeManager>("tm", GetComponent<TimeManager>());
		ES2.Load<SubWindow>("sw", GetComponent<SubWindow>());
		ES2.Load<SubWindow2>("sw2", GetComponent<SubWindow2>());
		ES2.Load<BookMakeLine>("bml", GetComponent<BookMakeLine>());
		ES2.Load<HelpScript>("help", GetComponent<HelpScript>());

		// After loading, managers may still point at the old Publisher object, and each save holds
		// its own copies of the books. They are repointed to the loaded myPub and its books.
		Reconnect();
		
		//Load storedBook : 0 or more. There could be no saved storedBook data
		BookMakeLine.Instance().LoadState();
		GameManager.Instance().SGame();
	}

	void Reconnect()
	{
		TimeManager.Instance().pub = PublisherManager.Instance().myPub;
		SubWindow.Instance().pub = PublisherManager.Instance().myPub;
		SubWindow2.Instance().pub = PublisherManager.Instance().myPub;
		BookMarket.Instance().pub = PublisherManager.Instance().myPub;
		foreach(producingB pb in BookMarket.Instance().producingBooks)
		{
			pb.book = OwnBook(pb.book);
		}
		Book[] linebooks = BookMakeLine.Instance().linebooks;
		for(int i = 0; i < linebooks.Length; i++)
		{
			linebooks[i] = OwnBook(linebooks[i]);
		}
	}

	/// <summary>
	/// The publisher's book with the same serial; a new book not yet in the list stays as loaded.
	/// </summary>
	Book OwnBook(Book loaded)
	{
		Book own = loaded == null ? null : PublisherManager.Instance().myPub.bookList.Find(b => b.serialNum == loaded.serialNum);
		return own ?? loaded;
	}

	void SetBookImages()
	{
		ActualAssignImages(PublisherManager.Instance().myPub.bookList);
	}

	void ActualAssignImages(System.Collections.Generic.List<Book> books)
	{
		foreach(Book eachBook in books)
		{
			if(eachBook.coverImage == null)
			{
				BookMarket.Instance().SetBookImage(eachBook);
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown("a"))
		{
		}
	}
}
