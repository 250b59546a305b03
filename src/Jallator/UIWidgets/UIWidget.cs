using UnityEngine;

namespace Jallator.UIWidgets
{
	/// <summary>
	/// A panel that is shown and hidden as one piece. visible is the widget's own state, apart from
	/// its object's active flag: a caller may activate the object first and then Toggle it open, and
	/// a widget whose object was turned off is not visible. The scene sets visible on a widget that
	/// starts shown.
	/// </summary>
	public class UIWidget : MonoBehaviour
	{
		public bool visible;

		public bool IsVisible
		{
			get { return visible && gameObject.activeSelf; }
		}

		public void Toggle()
		{
			if(IsVisible)
			{
				Close();
				return;
			}
			visible = true;
			gameObject.SetActive(true);
		}

		public void Close()
		{
			visible = false;
			gameObject.SetActive(false);
		}
	}
}
