// Stand-in for the Unity engine: Application, Screen, PlayerPrefs, Resources and Debug.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;

namespace UnityEngine {
	public static class Application {
		static string dataPath = Path.Combine(Path.GetTempPath(), "PublisherGameData");

		public static RuntimePlatform platform { get; set; } = RuntimePlatform.WindowsPlayer;
		public static SystemLanguage systemLanguage { get; set; } = SystemLanguage.English;
		public static int loadedLevel { get; internal set; }
		public static bool isLoadingLevel { get { return false; } }

		/// <summary>A folder that the host or a test sets; created when set or read.</summary>
		public static string persistentDataPath {
			get { Directory.CreateDirectory(dataPath); return dataPath; }
			set { dataPath = value; Directory.CreateDirectory(dataPath); }
		}

		static DateTime checkedWrite;
		static bool checkedGenuine;

		/// <summary>The game assembly's bytes match the SHA-256 digest that the build wrote beside it. Both files
		/// are read again whenever either was written since the last check (SubWindow2 asks every frame).</summary>
		public static bool genuine {
			get {
				string location = GameAssembly.Location;
				string digestFile = location + ".sha256";
				if (!File.Exists(digestFile)) return false;
				DateTime written = new[] { File.GetLastWriteTimeUtc(location), File.GetLastWriteTimeUtc(digestFile) }.Max();
				if (written != checkedWrite) {
					string digest = Convert.ToHexString(SHA256.HashData(File.ReadAllBytes(location)));
					checkedGenuine = digest.Equals(File.ReadAllText(digestFile).Trim(), StringComparison.OrdinalIgnoreCase);
					checkedWrite = written;
				}
				return checkedGenuine;
			}
		}

		public static void LoadLevel(int level) { Engine.pendingLevel = level; }
		public static void Quit() { Engine.QuitRequested = true; }

		/// <summary>The loaded game assembly, or null before it is loaded.</summary>
		internal static Assembly GameAssembly {
			get { return AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(assembly => assembly.GetName().Name == "Game"); }
		}

		internal static string GameDirectory {
			get { return GameAssembly != null ? Path.GetDirectoryName(GameAssembly.Location) : AppContext.BaseDirectory; }
		}
	}

	public static class Screen {
		public static int width = 1280;
		public static int height = 720;
	}

	/// <summary>Kept in playerprefs.txt under persistentDataPath, one key=value a line; re-read when that folder changes.</summary>
	public static class PlayerPrefs {
		static Dictionary<string, string> values;
		static string loadedFrom;

		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "playerprefs.txt"); } }

		static Dictionary<string, string> Values {
			get {
				if (loadedFrom != FilePath) {
					loadedFrom = FilePath;
					values = new Dictionary<string, string>();
					if (File.Exists(loadedFrom))
						foreach (string line in File.ReadAllLines(loadedFrom)) {
							int split = line.IndexOf('=');
							if (split > 0) values[line.Substring(0, split)] = line.Substring(split + 1);
						}
				}
				return values;
			}
		}

		public static void SetInt(string key, int value) {
			Values[key] = value.ToString();
			File.WriteAllLines(FilePath, values.Select(pair => pair.Key + "=" + pair.Value));
		}

		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) {
			return Values.TryGetValue(key, out string value) && int.TryParse(value, out int number) ? number : defaultValue;
		}

		public static bool HasKey(string key) { return Values.ContainsKey(key); }
	}

	public static class Resources {
		/// <summary>One asset per file under Resources/path beside the game assembly, named after the file.</summary>
		public static Object[] LoadAll(string path, Type type) {
			string folder = Path.Combine(Application.GameDirectory, "Resources", path);
			if (!Directory.Exists(folder)) return new Object[0];
			List<Object> assets = new List<Object>();
			foreach (string file in Directory.GetFiles(folder).OrderBy(file => file, StringComparer.Ordinal)) {
				Object asset = (Object)Activator.CreateInstance(type);
				asset.name = Path.GetFileNameWithoutExtension(file);
				if (asset is AudioClip clip) clip.length = AudioClip.WavLength(file);
				assets.Add(asset);
			}
			return assets.ToArray();
		}
	}

	public static class Debug {
		public static void Log(object message) { Console.Error.WriteLine(message); }
		public static void LogWarning(object message) { Console.Error.WriteLine(message); }
		public static void LogError(object message) { Console.Error.WriteLine(message); }
		public static void LogException(Exception exception) {
			Engine.Errors.Add(exception.ToString());
			Console.Error.WriteLine(exception);
		}
	}
}
