// Stand-in for the Localizatron asset: a scene-wide singleton that reads the language tables in Resources/Localization and translates keys.
using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// Finds the one live component of type T, or makes an object for it that stays across scene loads.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour {
	static T instance;

	public static T Instance {
		get {
			if (instance == null) {
				foreach (GameObject each in Engine.Objects) {
					instance = each.GetComponent<T>();
					if (instance != null)
						return instance;
				}
				GameObject container = new GameObject(typeof(T).Name);
				instance = container.AddComponent<T>();
				DontDestroyOnLoad(container);
			}
			return instance;
		}
	}
}

/// <summary>
/// Tables are "key=value" lines in Resources/Localization/<language>.txt beside the game assembly;
/// "\n" in a value is a line break. A key with no value translates to itself. The language is
/// Korean until SetLanguage is called, as the scene's GameManager.lang starts Korean.
/// </summary>
public class Localizatron : Singleton<Localizatron> {
	string language;
	Dictionary<string, string> table = new Dictionary<string, string>();

	void Awake() {
		SetLanguage("Korean");
	}

	public void SetLanguage(string name) {
		language = name;
		table.Clear();
		string folder = Path.Combine(Path.GetDirectoryName(typeof(Localizatron).Assembly.Location), "Resources", "Localization");
		foreach (string line in File.ReadAllLines(Path.Combine(folder, name + ".txt"))) {
			int split = line.IndexOf('=');
			if (split > 0)
				table[line.Substring(0, split)] = line.Substring(split + 1).Replace("\\n", "\n");
		}
	}

	public string GetCurrentLanguage() {
		return language;
	}

	public string Translate(string key) {
		string value;
		return table.TryGetValue(key, out value) ? value : key;
	}
}
