// Stand-in for the Unity engine: Object, GameObject, Component, Transform and MonoBehaviour.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
	public class Object {
		string objectName;
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		static bool IsNull(Object o) { return (object)o == null || o.destroyed; }

		// As in Unity, a destroyed object compares equal to null.
		public static bool operator ==(Object a, Object b) {
			if (IsNull(a) || IsNull(b)) return IsNull(a) && IsNull(b);
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !IsNull(o); }
		public override bool Equals(object other) { return ReferenceEquals(this, other); }
		public override int GetHashCode() { return base.GetHashCode(); }
		/// <summary>
		/// This gives only the name, where Unity adds the type in parentheses after it.
		/// </summary>
		public override string ToString() { return name; }

		/// <summary>Takes effect at the end of the frame.</summary>
		public static void Destroy(Object target) {
			if (!IsNull(target)) Engine.pendingDestroys.Add(target);
		}

		public static void DontDestroyOnLoad(Object target) {
			GameObject gameObject = target as GameObject ?? ((Component)target).gameObject;
			gameObject.keptOnLoad = true;
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }
	}

	public class Behaviour : Component {
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started, awoken;

		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }

		/// <summary>Calls this component's own method of that name after delay seconds of scaled time.</summary>
		public void Invoke(string methodName, float delay) {
			Engine.invokes.Add(new Engine.PendingInvoke { owner = this, methodName = methodName, time = Time.time + delay });
		}
	}

	public sealed class GameObject : Object {
		internal List<Component> components = new List<Component>();
		internal bool keptOnLoad;
		bool activeSelfValue = true;

		public string tag { get; set; } = "Untagged";
		public Transform transform { get; private set; }

		public GameObject() : this("New Game Object") { }

		public GameObject(string name) {
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			Engine.Objects.Add(this);
		}

		/// <summary>Creates the component; its Awake runs at once on an active object, else when the object becomes active. A Transform type (RectTransform) replaces the transform.</summary>
		public T AddComponent<T>() where T : Component {
			T component = (T)Activator.CreateInstance(typeof(T));
			component.gameObject = this;
			if (component is Transform replacement) {
				replacement.TakeOver(transform);
				components[components.IndexOf(transform)] = replacement;
				transform = replacement;
				return component;
			}
			components.Add(component);
			if (activeInHierarchy) Awaken();
			return component;
		}

		public T GetComponent<T>() {
			foreach (Component component in components)
				if (component is T found) return found;
			return default(T);
		}

		public T[] GetComponents<T>() {
			List<T> found = new List<T>();
			foreach (Component component in components)
				if (component is T match) found.Add(match);
			return found.ToArray();
		}

		/// <summary>This object, then its active children, depth first.</summary>
		public T GetComponentInChildren<T>() {
			T found = GetComponent<T>();
			if (found != null) return found;
			foreach (Transform child in transform.children) {
				if (!child.gameObject.activeSelf) continue;
				found = child.gameObject.GetComponentInChildren<T>();
				if (found != null) return found;
			}
			return default(T);
		}

		public void SetActive(bool value) {
			activeSelfValue = value;
			if (activeInHierarchy) Awaken();
		}

		/// <summary>Runs Awake once on each component of this object and its active children that has not had it.</summary>
		void Awaken() {
			foreach (Component component in components.ToArray())
				if (component is MonoBehaviour behaviour && !behaviour.awoken) {
					behaviour.awoken = true;
					Engine.CallMethod(behaviour, "Awake");
				}
			foreach (Transform child in transform.children.ToArray())
				if (child.gameObject.activeSelf) child.gameObject.Awaken();
		}
		public bool activeSelf { get { return activeSelfValue; } }
		public bool activeInHierarchy {
			get { return activeSelfValue && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}
		[Obsolete("Use SetActive and activeSelf")]
		public bool active { get { return activeInHierarchy; } set { SetActive(value); } }

		/// <summary>
		/// A tag that no object uses gives an empty array here. Unity throws when the tag is not
		/// defined in the project.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag) {
			return Engine.Objects.FindAll(o => o.tag == tag && o.activeInHierarchy).ToArray();
		}

		/// <summary>
		/// This compares whole names only. Unity's GameObject.Find and Transform.Find also take a
		/// path with '/' separators.
		/// </summary>
		public static GameObject Find(string name) {
			return Engine.Objects.Find(o => o.name == name && o.activeInHierarchy);
		}
	}

	public class Transform : Component {
		Transform parentValue;
		internal List<Transform> children = new List<Transform>();

		public Vector3 localPosition { get; set; }
		public Vector3 localScale { get; set; } = Vector3.one;

		public Transform parent {
			get { return parentValue; }
			set {
				if (parentValue != null) parentValue.children.Remove(this);
				parentValue = value;
				if (value != null) value.children.Add(this);
			}
		}

		/// <summary>The direct child of that name (inactive ones too), or null.</summary>
		public Transform Find(string name) { return children.Find(child => child.name == name); }

		internal void TakeOver(Transform old) {
			localPosition = old.localPosition;
			localScale = old.localScale;
			parent = old.parent;
			old.parent = null;
			children = old.children;
			foreach (Transform child in children) child.parentValue = this;
		}
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction {
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class Coroutine : YieldInstruction {
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal bool done;
		internal float resumeTime;
		internal int resumeFrame;
		internal Coroutine waitFor;
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute { }

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }

	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
	public sealed class HeaderAttribute : Attribute {
		public readonly string header;
		public HeaderAttribute(string header) { this.header = header; }
	}
}
