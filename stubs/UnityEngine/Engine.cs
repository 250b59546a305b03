// Stand-in for the Unity engine: the frame runner that the host drives, with Time and Input.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		public static Action<int> BuildScene;
		public static bool QuitRequested;
		public static List<GameObject> Objects = new List<GameObject>();
		public static bool Consumed;
		public static List<string> GuiLines = new List<string>();
		/// <summary>The scripts' exceptions that were logged, as Unity logs them and goes on.</summary>
		public static List<string> Errors = new List<string>();

		internal class PendingInvoke {
			public MonoBehaviour owner;
			public string methodName;
			public float time;
		}

		internal static List<Object> pendingDestroys = new List<Object>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static List<PendingInvoke> invokes = new List<PendingInvoke>();
		internal static HashSet<KeyCode> pressedKeys = new HashSet<KeyCode>();
		internal static int pendingLevel = -1;
		internal static int frameCount;
		static string queuedClick, queuedChoice;
		static Dictionary<(Type, string), MethodInfo> methodCache = new Dictionary<(Type, string), MethodInfo>();

		public static void PressKey(KeyCode key) { pressedKeys.Add(key); }
		public static void QueueClick(string text) { queuedClick = text; }
		public static void QueueChoice(string text) { queuedChoice = text; }

		/// <summary>Starts, Updates, due coroutines and Invokes, OnGUI, then destroys and a pending level load.</summary>
		public static void Frame() {
			frameCount++;
			Consumed = false;
			Time.time += Time.deltaTime;
			ForEachLiveBehaviour(behaviour => {
				if (!behaviour.started) {
					behaviour.started = true;
					CallMethod(behaviour, "Start");
				}
				CallMethod(behaviour, "Update");
			});
			foreach (Coroutine coroutine in coroutines.ToArray()) {
				if (coroutine.owner.destroyed || !coroutine.owner.gameObject.activeInHierarchy) coroutine.done = true;
				else if (coroutine.waitFor != null ? coroutine.waitFor.done : Time.time >= coroutine.resumeTime && frameCount >= coroutine.resumeFrame) Step(coroutine);
			}
			coroutines.RemoveAll(coroutine => coroutine.done);
			foreach (PendingInvoke invoke in invokes.FindAll(invoke => Time.time >= invoke.time)) {
				invokes.Remove(invoke);
				if (!invoke.owner.destroyed) CallMethod(invoke.owner, invoke.methodName);
			}
			GuiLines.Clear();
			ForEachLiveBehaviour(behaviour => CallMethod(behaviour, "OnGUI"));
			FlushDestroys();
			if (pendingLevel >= 0) LoadLevelNow();
			pressedKeys.Clear();
			queuedClick = queuedChoice = null;
		}

		public static void Reset() {
			foreach (GameObject gameObject in Objects.ToArray()) DestroyNow(gameObject);
			Errors.Clear();
			pendingDestroys.Clear();
			coroutines.Clear();
			invokes.Clear();
			pressedKeys.Clear();
			GuiLines.Clear();
			GUI.Reset();
			pendingLevel = -1;
			queuedClick = queuedChoice = null;
			Consumed = QuitRequested = false;
			Time.time = 0;
			Time.timeScale = 1;
			Application.loadedLevel = 0;
		}

		static void ForEachLiveBehaviour(Action<MonoBehaviour> action) {
			foreach (GameObject gameObject in Objects.ToArray()) {
				foreach (Component component in gameObject.components.ToArray()) {
					if (component is MonoBehaviour behaviour && behaviour.enabled && !behaviour.destroyed && gameObject.activeInHierarchy)
						action(behaviour);
				}
			}
		}

		static void LoadLevelNow() {
			int level = pendingLevel;
			pendingLevel = -1;
			foreach (GameObject gameObject in Objects.ToArray())
				if (!IsKept(gameObject)) DestroyNow(gameObject);
			BuildScene(level);
			// Objects destroyed in their Awake (duplicate singletons) go before the level is announced.
			FlushDestroys();
			Application.loadedLevel = level;
			foreach (GameObject gameObject in Objects.ToArray())
				foreach (Component component in gameObject.components.ToArray())
					if (component is MonoBehaviour behaviour && !behaviour.destroyed) CallMethod(behaviour, "OnLevelWasLoaded", level);
		}

		static void FlushDestroys() {
			foreach (Object target in pendingDestroys.ToArray()) DestroyNow(target);
			pendingDestroys.Clear();
		}

		static bool IsKept(GameObject gameObject) {
			return gameObject.keptOnLoad || (gameObject.transform.parent != null && IsKept(gameObject.transform.parent.gameObject));
		}

		/// <summary>
		/// Unlike Unity, no OnDestroy runs for the behaviours destroyed here. They are only marked
		/// destroyed and dropped from the lists.
		/// </summary>
		static void DestroyNow(Object target) {
			if (target.destroyed) return;
			target.destroyed = true;
			if (target is GameObject gameObject) {
				Objects.Remove(gameObject);
				gameObject.transform.parent = null;
				foreach (Component component in gameObject.components) component.destroyed = true;
				foreach (Transform child in gameObject.transform.children.ToArray()) DestroyNow(child.gameObject);
			} else if (target is Component component) {
				component.gameObject.components.Remove(component);
			}
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine) {
			Coroutine coroutine = new Coroutine { owner = owner, routine = routine };
			Step(coroutine);
			if (!coroutine.done) coroutines.Add(coroutine);
			return coroutine;
		}

		/// <summary>Runs the coroutine to its next yield and records what it waits for.</summary>
		static void Step(Coroutine coroutine) {
			try {
				coroutine.done = !coroutine.routine.MoveNext();
			} catch (Exception exception) {
				Debug.LogException(exception);
				coroutine.done = true;
			}
			if (coroutine.done) return;
			object current = coroutine.routine.Current;
			coroutine.resumeFrame = frameCount + 1;
			coroutine.resumeTime = current is WaitForSeconds wait ? Time.time + wait.seconds : 0;
			coroutine.waitFor = current as Coroutine;
		}

		/// <summary>Calls the behaviour's own method (private ones too) of that name; does nothing if it has none.
		/// A returned IEnumerator (Start and Update may be coroutines) is started as a coroutine.</summary>
		internal static void CallMethod(MonoBehaviour behaviour, string methodName, params object[] arguments) {
			MethodInfo method = FindMethod(behaviour.GetType(), methodName, arguments.Length);
			if (method == null) return;
			try {
				if (method.Invoke(behaviour, arguments) is IEnumerator routine) StartCoroutine(behaviour, routine);
			} catch (TargetInvocationException exception) {
				// As in Unity, a script's exception is logged and the frame goes on.
				Debug.LogException(exception.InnerException);
			}
		}

		static MethodInfo FindMethod(Type type, string methodName, int parameterCount) {
			if (methodCache.TryGetValue((type, methodName), out MethodInfo cached)) return cached;
			MethodInfo found = null;
			for (Type current = type; found == null && current != typeof(MonoBehaviour); current = current.BaseType) {
				foreach (MethodInfo method in current.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (method.Name == methodName && method.GetParameters().Length == parameterCount) found = method;
			}
			methodCache[(type, methodName)] = found;
			return found;
		}

		internal static bool Click(string text) {
			if (queuedClick == null || !text.Contains(queuedClick)) return false;
			queuedClick = null;
			Consumed = true;
			return true;
		}

		internal static int Choose(string[] texts, int selected) {
			if (queuedChoice == null) return selected;
			int index = Array.FindIndex(texts, text => text != null && text.Contains(queuedChoice));
			if (index < 0) return selected;
			queuedChoice = null;
			Consumed = true;
			return index;
		}
	}

	public static class Time {
		/// <summary>
		/// Each frame advances by this fixed 1/30 second times timeScale, so Time.time after n
		/// frames at scale 1 is n/30. Unity measures the real time the last frame took.
		/// </summary>
		const float Step = 1f / 30f;
		public static float time { get; internal set; }
		public static float timeScale { get; set; } = 1;
		public static float deltaTime { get { return Step * timeScale; } }
	}

	public static class Input {
		public static bool GetKeyDown(KeyCode key) { return Engine.pressedKeys.Contains(key); }
		public static bool GetKeyDown(string name) { return GetKeyDown(KeyFromName(name)); }
		/// <summary>
		/// This is true only in the frame the host pressed the key, the same as GetKeyDown. In
		/// Unity, GetKey stays true for as long as the key is held.
		/// </summary>
		public static bool GetKey(KeyCode key) { return Engine.pressedKeys.Contains(key); }
		public static bool GetKey(string name) { return GetKey(KeyFromName(name)); }

		/// <summary>Unity key names: "a".."z", "0".."9", "escape", "space", "[", ...</summary>
		static KeyCode KeyFromName(string name) {
			switch (name) {
			case "[": return KeyCode.LeftBracket;
			case "]": return KeyCode.RightBracket;
			case "enter": return KeyCode.Return;
			case "up": return KeyCode.UpArrow;
			case "down": return KeyCode.DownArrow;
			case "left": return KeyCode.LeftArrow;
			case "right": return KeyCode.RightArrow;
			}
			if (name.Length == 1 && char.IsDigit(name[0])) return KeyCode.Alpha0 + (name[0] - '0');
			return Enum.Parse<KeyCode>(name.Replace(" ", ""), true);
		}
	}
}
