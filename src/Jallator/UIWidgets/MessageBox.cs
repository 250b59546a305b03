using UnityEngine;

namespace Jallator.UIWidgets
{
	/// <summary>
	/// A modal question with one button for each option. Its object stays active so UIUtility.Find
	/// can reach it; Show makes it draw until an option is chosen, then it hides and hands the
	/// chosen option to the callback.
	/// </summary>
	public class MessageBox : MonoBehaviour
	{
		public Rect windowRect = new Rect(340, 210, 600, 300);

		private bool visible;
		private string title;
		private string message;
		private System.Action<string> callback;
		private string[] options;

		public void Show(string title, string message, Sprite icon, System.Action<string> callback, string[] options)
		{
			this.title = title ?? "";
			this.message = message;
			this.callback = callback;
			this.options = options;
			visible = true;
		}

		void OnGUI()
		{
			if(!visible)
				return;
			windowRect = GUI.Window(20, windowRect, DrawWindow, title);
		}

		void DrawWindow(int id)
		{
			GUI.Label(new Rect(20, 30, windowRect.width - 40, windowRect.height - 110), message);
			float width = (windowRect.width - 20) / options.Length;
			for(int i = 0; i < options.Length; i++)
			{
				if(GUI.Button(new Rect(10 + width * i + 5, windowRect.height - 70, width - 10, 60), options[i]))
				{
					visible = false;
					callback(options[i]);
					return;
				}
			}
		}
	}
}
