// Stand-in for the Unity engine: uGUI components (UnityEngine.UI), RectTransform and the EventSystems namespace.
namespace UnityEngine {
	public class RectTransform : Transform {
		public Vector2 sizeDelta { get; set; }
	}
}

namespace UnityEngine.UI {
	public class Graphic : MonoBehaviour {
		public Color color { get; set; } = Color.white;

		/// <summary>A UI object's transform is a RectTransform; one is put in place on first use.</summary>
		public RectTransform rectTransform {
			get { return transform as RectTransform ?? gameObject.AddComponent<RectTransform>(); }
		}
	}

	public class Image : Graphic {
		public Sprite sprite { get; set; }
	}

	public class Text : Graphic {
		public string text { get; set; }
	}

	public class Selectable : MonoBehaviour {
		public bool interactable { get; set; } = true;
	}

	public class Button : Selectable { }

	public class Toggle : Selectable {
		public bool isOn { get; set; }
	}
}

namespace UnityEngine.EventSystems {
	public class EventSystem : MonoBehaviour { }
}
