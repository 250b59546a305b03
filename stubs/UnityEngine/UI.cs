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

	/// <summary>Switching a toggle on or off tells its listeners; switching one on switches off the others of its group.</summary>
	public class Toggle : Selectable {
		bool on;
		public ToggleGroup group;
		public ToggleEvent onValueChanged = new ToggleEvent();

		public bool isOn {
			get { return on; }
			set {
				if (on == value) return;
				on = value;
				if (on && group != null)
					foreach (Toggle other in group.toggles)
						if (other != this) other.isOn = false;
				onValueChanged.Invoke(on);
			}
		}

		public class ToggleEvent {
			System.Action<bool> listeners;
			public void AddListener(System.Action<bool> listener) { listeners += listener; }
			public void Invoke(bool value) { if (listeners != null) listeners(value); }
		}
	}

	public class ToggleGroup : MonoBehaviour {
		internal System.Collections.Generic.List<Toggle> toggles = new System.Collections.Generic.List<Toggle>();
		public void RegisterToggle(Toggle toggle) { toggles.Add(toggle); toggle.group = this; }
	}
}

namespace UnityEngine.EventSystems {
	public class EventSystem : MonoBehaviour { }
}
