// Stand-in for the Unity engine (UnityEngine.Application, Screen, Input, Time, Debug, PlayerPrefs, Resources): the player as an Android device.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
	/// <summary>Runs as the Android player; the player settings are set by the host.</summary>
	public static class Application
	{
		static string data, persistent;

		public static string productName { get; set; } = "Game";

		public static string companyName { get; set; } = "DefaultCompany";

		public static string version { get; set; } = "1.0";

		public static string identifier { get; set; } = "com.DefaultCompany.Game";

		public static string installerName { get; set; } = string.Empty;

		/// <summary>The installed package; until the host sets it, the project's Assets folder.</summary>
		public static string dataPath {
			get { return data ?? Path.Combine(Player.projectFolder, "Assets"); }
			set { data = value; }
		}

		public static string persistentDataPath {
			get {
				string home = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
				return persistent ?? Path.Combine(home, ".config", "unity3d", companyName, productName);
			}
			set { persistent = value; }
		}

		/// <summary>
		/// Fixed at Android whatever machine runs it, unlike Unity, which reports the platform the
		/// player actually runs on.
		/// </summary>
		public static RuntimePlatform platform {
			get { return RuntimePlatform.Android; }
		}

		/// <summary>
		/// Always false, even when run from a desktop host, unlike Unity, which is true in the
		/// editor.
		/// </summary>
		public static bool isEditor {
			get { return false; }
		}

		public static SystemLanguage systemLanguage {
			get {
				// Any language not listed gives Unknown here, while Unity also recognises many
				// more, such as Japanese or Chinese.
				switch (CultureInfo.CurrentUICulture.TwoLetterISOLanguageName) {
				case "en": return SystemLanguage.English;
				case "fr": return SystemLanguage.French;
				case "de": return SystemLanguage.German;
				case "it": return SystemLanguage.Italian;
				case "pt": return SystemLanguage.Portuguese;
				case "es": return SystemLanguage.Spanish;
				case "ca": return SystemLanguage.Catalan;
				case "ru": return SystemLanguage.Russian;
				case "hu": return SystemLanguage.Hungarian;
				case "ro": return SystemLanguage.Romanian;
				case "pl": return SystemLanguage.Polish;
				case "nl": return SystemLanguage.Dutch;
				case "th": return SystemLanguage.Thai;
				case "no":
				case "nb": return SystemLanguage.Norwegian;
				default: return SystemLanguage.Unknown;
				}
			}
		}

		public static void OpenURL(string url)
		{
			// Only prints the address to standard output; Unity opens it in the device's browser.
			Console.Out.WriteLine("OpenURL: " + url);
		}

		/// <summary>Runs OnApplicationQuit on the live behaviours and sets Player.hasQuit.</summary>
		public static void Quit()
		{
			Player.Quit();
		}
	}

	public static class Screen
	{
		public static bool fullScreen { get; set; } = true;

		public static ScreenOrientation orientation { get; set; } = ScreenOrientation.Portrait;

		public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;

		public static int width {
			// A fixed 1080 by 1920 portrait screen, unlike Unity, which reports the real display
			// size.
			get { return 1080; }
		}

		public static int height {
			get { return 1920; }
		}
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
		public const int SystemSetting = -2;
	}

	public static class Input
	{
		public static DeviceOrientation deviceOrientation {
			// Always Portrait, unlike Unity, which reports how the device is actually held.
			get { return DeviceOrientation.Portrait; }
		}

		/// <summary>Only the back key exists: Escape is down during the frame after Player.PressBack.</summary>
		public static bool GetKeyDown(KeyCode key)
		{
			// Every other key reads as not pressed here, unlike Unity, which reports real keyboard
			// input.
			return key == KeyCode.Escape && Player.backDown;
		}
	}

	public static class Time
	{
		public static float time {
			get { return (float)Player.now; }
		}

		public static float deltaTime { get; internal set; } = 0.02f;

		public static float timeScale { get; set; } = 1;
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.Out.WriteLine(message == null ? "Null" : message.ToString());
		}

		public static void LogWarning(object message)
		{
			Log("Warning: " + message);
		}

		public static void LogError(object message)
		{
			Log("Error: " + message);
		}

		public static void LogException(Exception exception)
		{
			// Prints only the type name and message, with no stack trace, unlike Unity, which logs
			// the trace too.
			Log("Exception: " + exception.GetType().Name + ": " + exception.Message);
		}

		public static void LogException(Exception exception, Object context)
		{
			LogException(exception);
		}
	}

	/// <summary>Kept in persistentDataPath/PlayerPrefs.txt, one entry a line: key TAB type (i/f/s) TAB value
	/// (backslash, tab and line breaks escaped), written on every Set.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, object> prefs;
		static string file;

		static Dictionary<string, object> Prefs {
			get {
				string path = Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");
				if (prefs == null || path != file) {
					file = path;
					prefs = new Dictionary<string, object>();
					foreach (string line in File.Exists(path) ? File.ReadAllLines(path) : new string[0]) {
						string[] p = line.Split('\t');
						if (p.Length == 3) {
							string v = Unescape(p[2]);
							prefs[Unescape(p[0])] = p[1] == "i" ? int.Parse(v, CultureInfo.InvariantCulture) : p[1] == "f" ? float.Parse(v, CultureInfo.InvariantCulture) : (object)v;
						}
					}
				}
				return prefs;
			}
		}

		internal static void Forget()
		{
			prefs = null;
		}

		static void Set(string key, object value)
		{
			Prefs[key] = value;
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, object> e in prefs) {
				string type = e.Value is int ? "i" : e.Value is float ? "f" : "s";
				string text = e.Value is float ? ((float)e.Value).ToString("R", CultureInfo.InvariantCulture) : Convert.ToString(e.Value, CultureInfo.InvariantCulture);
				lines.Add(Escape(e.Key) + "\t" + type + "\t" + Escape(text));
			}
			Directory.CreateDirectory(Path.GetDirectoryName(file));
			File.WriteAllLines(file, lines);
		}

		static string Escape(string s)
		{
			return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");
		}

		static string Unescape(string s)
		{
			StringBuilder b = new StringBuilder();
			for (int i = 0; i < s.Length; i++) {
				char c = s[i];
				if (c == '\\' && i + 1 < s.Length) {
					c = s[++i];
					c = c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c;
				}
				b.Append(c);
			}
			return b.ToString();
		}

		static T Get<T>(string key, T defaultValue)
		{
			object v;
			return Prefs.TryGetValue(key, out v) && v is T ? (T)v : defaultValue;
		}

		public static int GetInt(string key, int defaultValue = 0)
		{
			return Get(key, defaultValue);
		}

		public static float GetFloat(string key, float defaultValue = 0f)
		{
			return Get(key, defaultValue);
		}

		public static string GetString(string key, string defaultValue = "")
		{
			return Get(key, defaultValue);
		}

		public static void SetInt(string key, int value)
		{
			Set(key, value);
		}

		public static void SetFloat(string key, float value)
		{
			Set(key, value);
		}

		public static void SetString(string key, string value)
		{
			Set(key, value);
		}

		public static bool HasKey(string key)
		{
			return Prefs.ContainsKey(key);
		}
	}

	/// <summary>Serves the host's registered prefabs, and files from the project's Assets/**/Resources/ folders by
	/// name without extension: .txt as TextAsset, .png as Texture2D or Sprite.</summary>
	public static class Resources
	{
		static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();

		/// <summary>Builds a prefab asset: its objects are in no scene, get no lifecycle and survive scene loads.</summary>
		public static GameObject RegisterPrefab(string name, Func<GameObject> build)
		{
			GameObject prefab = null;
			Player.assetMode++;
			try {
				Player.Build(() => prefab = build());
			} finally {
				Player.assetMode--;
			}
			prefabs[name] = prefab;
			return prefab;
		}

		public static Object Load(string path)
		{
			return Load(path, typeof(Object));
		}

		public static T Load<T>(string path) where T : Object
		{
			return Load(path, typeof(T)) as T;
		}

		public static Object Load(string path, Type systemTypeInstance)
		{
			GameObject prefab;
			if (prefabs.TryGetValue(path, out prefab) && systemTypeInstance.IsAssignableFrom(typeof(GameObject))) {
				return prefab;
			}
			string assets = Path.Combine(Player.projectFolder, "Assets");
			if (!Directory.Exists(assets)) {
				return null;
			}
			string name = Path.GetFileName(path);
			foreach (string dir in Directory.EnumerateDirectories(assets, "Resources", SearchOption.AllDirectories)) {
				string file = Path.Combine(dir, path);
				if (File.Exists(file + ".png") && (systemTypeInstance == typeof(Sprite) || systemTypeInstance.IsAssignableFrom(typeof(Texture2D)))) {
					Texture2D texture = new Texture2D(2, 2);
					texture.LoadImage(File.ReadAllBytes(file + ".png"));
					texture.name = name;
					if (systemTypeInstance != typeof(Sprite)) {
						return texture;
					}
					Sprite sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));
					sprite.name = name;
					return sprite;
				}
				if (File.Exists(file + ".txt") && systemTypeInstance.IsAssignableFrom(typeof(TextAsset))) {
					return new TextAsset(File.ReadAllText(file + ".txt")) { name = name };
				}
			}
			return null;
		}
	}
}
