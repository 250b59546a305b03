using UnityEngine;
using System;

public class study : MonoBehaviour
{
	// Use this for initialization
    void Start()
    {
        BirthdayInfo info = new BirthdayInfo();
        info.Name = "jordan";
        info.Birthday = new DateTime(1978, 11, 23);
    }

	// Update is called once per frame
	void Update()
    {
    }

    // 프로그램의 실행 단계에서 대리자 인스턴스 매개 변수 호출 할 함수를 변경할 수 있다.

	// Delegate 선언
	delegate int myd (int a, int b);

    delegate void EventHandler(string msg);

    // Delegate 사용
    private void DoDel()
    {
        Calc c = new Calc();
        myd d = new myd(c.Plus);
        Debug.Log(d(3, 4));

        Debug.Log(d(7, 5));
    }

    class Calc
    {
        public int Plus(int a, int b)
        {
            return a + b;
        }

        public static int Minus(int a, int b)
        {
            return a - b;
        }

    }

    class myNotifier
    {
        // SomethingHappened must be initialized with DoSomething is called to prevent NullReferenceException
        public event EventHandler SomethingHappened;
        public void DoSomething(int number)
        {
            // Takes the last decimal digit; 3, 6 or 9 raise the event, e.g. 13, 26 and 29.
            int temp = number % 10;
            if (temp != 0 && temp % 3 == 0)
            {
                // Throws NullReferenceException when no handler is subscribed, since the event is
                // invoked without a null check.
                SomethingHappened(String.Format("{0} : pair", number));
            }
        }
    }
    public static void MyHandler(string msg)
    {
        Debug.Log(msg);
    }
    static void DoDel2()
    {
        myNotifier eventer = new myNotifier();
        // Subscribing with += is required because an event cannot be assigned from outside its
        // class.
        eventer.SomethingHappened += new EventHandler(MyHandler);  // Need to + instead of =.
        // Runs 1 through 29, so the handler logs nine times: 3, 6, 9, 13, 16, 19, 23, 26, 29.
        for (int i = 1; i < 30; i++)
        {
            eventer.DoSomething(i);
        }

    }

}


public class BirthdayInfo
{
    public string Name
    {
        get;
        set;
    }

    public DateTime Birthday
    {
        get;
        set;
    }

    public int Age
    {
        get
        {
            DateTime today = DateTime.Today;
            // Whole years between the dates, less one while this year's birthday has not come yet.
            int age = today.Year - Birthday.Year;
            if (Birthday.Date > today.AddYears(-age))
                age--;
            return age;
        }
    }
}


public class study3 : MonoBehaviour
{
    public delegate void Window(int windowID);

    /// <summary>
    /// Rects are sized from Screen in Start, so later resolution changes do not resize them.
    /// </summary>
    private Rect popWinRect1;
    private Rect popupWinRect;
    private GUI.WindowFunction windows;
    public bool open1,
                open2;


    void Start()
    {
        popWinRect1 = new Rect(Screen.width * 0.02f, Screen.height * 0.3f, Screen.width * 0.8f, Screen.height * 0.5f);
        popupWinRect = new Rect(Screen.width * 0.3f, Screen.height * 0.35f, Screen.width * 0.4f, Screen.height * 0.4f);
    }

    public static void MyHandler()
    {
        Debug.Log("window opened");
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown("a"))
        {
        }
    }

    void OnGUI()
    {
        // GUI.Window returns the dragged rect, which must be stored back or the window snaps back
        // each frame.
        if (open1)
            popWinRect1 = GUI.Window(1, popWinRect1, OrderWin, string.Empty);
        if (open2)
            popupWinRect = GUI.Window(2, popupWinRect, PopupWin, string.Empty);
    }

    void OrderWin(int windowID)
    {

    }


    void PopupWin(int windowID)
    {

    }


    public class MyNotifier2    {
        // public event 로 지정해주면, Client code에서 특정 function을 = 이 아니라 += 으로 할당해줘야 된다.
        public static event Window Something;

        public void DoSome()
        {
            Debug.Log("DS called");
        }

    }
}
