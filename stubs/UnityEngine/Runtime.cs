// Stand-in for UnityEngine's runtime services: Time, Debug, Application, PlayerPrefs, Screen, Resources,
// TextAsset, ScriptableObject, JsonUtility and the inspector attributes - written from the game's calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.Json;

namespace UnityEngine
{
	public static class Time
	{
		static float s_time, s_unscaled;
		static int s_frame;
		public static float timeScale = 1f;
		public static float time { get { return s_time; } }
		public static float unscaledTime { get { return s_unscaled; } }
		public static float realtimeSinceStartup { get { return s_unscaled; } }
		public static float timeSinceLevelLoad { get { return s_time - s_levelLoad; } }
		internal static float s_levelLoad;
		public static float deltaTime { get { return Engine.FrameTime * timeScale; } }
		public static float unscaledDeltaTime { get { return Engine.FrameTime; } }
		public static float smoothDeltaTime { get { return deltaTime; } }
		public static float fixedDeltaTime { get { return Engine.FrameTime; } set { } }
		public static float fixedTime { get { return s_time; } }
		public static int frameCount { get { return s_frame; } }
		internal static void Advance()
		{
			s_frame++;
			s_time += deltaTime;
			s_unscaled += Engine.FrameTime;
		}
	}

	public enum LogType { Error = 0, Assert = 1, Warning = 2, Log = 3, Exception = 4 }

	public static class Debug
	{
		public static bool isDebugBuild { get { return true; } }
		public static void Log(object message) { Engine.WriteLog(Convert.ToString(message, CultureInfo.InvariantCulture)); }
		public static void Log(object message, Object context) { Log(message); }
		public static void LogFormat(string format, params object[] args) { Log(string.Format(format, args)); }
		public static void LogWarning(object message) { Engine.WriteLog("Warning: " + message); }
		public static void LogWarning(object message, Object context) { LogWarning(message); }
		public static void LogWarningFormat(string format, params object[] args) { LogWarning(string.Format(format, args)); }
		public static void LogError(object message) { Engine.WriteLog("Error: " + message); }
		public static void LogError(object message, Object context) { LogError(message); }
		public static void LogErrorFormat(string format, params object[] args) { LogError(string.Format(format, args)); }
		public static void LogException(Exception exception)
		{
			Engine.Exceptions.Add(exception);
			Engine.WriteLog("Exception: " + exception);
		}
		public static void LogException(Exception exception, Object context) { LogException(exception); }
		public static void DrawLine(Vector3 a, Vector3 b, Color c = default(Color), float d = 0f) { }
		public static void DrawRay(Vector3 a, Vector3 b, Color c = default(Color), float d = 0f) { }
	}

	public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13, LinuxEditor = 16, WebGLPlayer = 17 }
	public enum SystemLanguage { Afrikaans = 0, Arabic = 1, Basque = 2, Belarusian = 3, Bulgarian = 4, Catalan = 5, Chinese = 6, Czech = 7, Danish = 8, Dutch = 9, English = 10, Estonian = 11, Faroese = 12, Finnish = 13, French = 14, German = 15, Greek = 16, Hebrew = 17, Icelandic = 19, Indonesian = 20, Italian = 21, Japanese = 22, Korean = 23, Latvian = 24, Lithuanian = 25, Norwegian = 26, Polish = 27, Portuguese = 28, Romanian = 29, Russian = 30, SerboCroatian = 31, Slovak = 32, Slovenian = 33, Spanish = 34, Swedish = 35, Thai = 36, Turkish = 37, Ukrainian = 38, Vietnamese = 39, ChineseSimplified = 40, ChineseTraditional = 41, Unknown = 42, Hungarian = 18 }
	public enum NetworkReachability { NotReachable = 0, ReachableViaCarrierDataNetwork = 1, ReachableViaLocalAreaNetwork = 2 }

	public static class Application
	{
		internal static string s_persistentDataPath;
		internal static readonly List<string> s_openedUrls = new List<string>();
		public static bool isEditor { get { return true; } }
		public static RuntimePlatform platform { get { return RuntimePlatform.LinuxEditor; } }
		public static bool isMobilePlatform { get { return false; } }
		public static bool isPlaying { get { return true; } }
		public static SystemLanguage systemLanguage { get { return Engine.SystemLanguage; } }
		public static string version { get { return "1.0"; } }
		public static string unityVersion { get { return "stand-in"; } }
		public static string identifier { get { return "com.example.game"; } }
		public static string productName { get { return "Game"; } }
		public static string persistentDataPath { get { return s_persistentDataPath ?? Path.GetTempPath(); } }
		public static NetworkReachability internetReachability { get { return NetworkReachability.NotReachable; } }
		public static int targetFrameRate { get; set; }
		public static bool runInBackground { get; set; }
		/// The addresses opened so far.
		public static IReadOnlyList<string> OpenedUrls { get { return s_openedUrls; } }
		public static void OpenURL(string url)
		{
			s_openedUrls.Add(url);
			Debug.Log("OpenURL: " + url);
		}
		public static void Quit() { Engine.Quit(); }
	}

	public static partial class Engine
	{
		/// The device language that Application.systemLanguage reports: the machine's UI culture (LANG), English where it has none.
		public static SystemLanguage SystemLanguage = Enum.TryParse(new CultureInfo(CultureInfo.CurrentUICulture.TwoLetterISOLanguageName).EnglishName, out SystemLanguage l) ? l : SystemLanguage.English;
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> s_values = new Dictionary<string, object>();
		static string FilePath { get { return Application.s_persistentDataPath == null ? null : Path.Combine(Application.s_persistentDataPath, "playerprefs.txt"); } }

		public static bool HasKey(string key) { return s_values.ContainsKey(key); }
		public static void DeleteKey(string key) { s_values.Remove(key); }
		public static void DeleteAll() { s_values.Clear(); }
		public static int GetInt(string key, int defaultValue = 0) { return s_values.TryGetValue(key, out var v) && v is int i ? i : defaultValue; }
		public static float GetFloat(string key, float defaultValue = 0f) { return s_values.TryGetValue(key, out var v) && v is float f ? f : defaultValue; }
		public static string GetString(string key, string defaultValue = "") { return s_values.TryGetValue(key, out var v) && v is string s ? s : defaultValue; }
		public static void SetInt(string key, int value) { s_values[key] = value; }
		public static void SetFloat(string key, float value) { s_values[key] = value; }
		public static void SetString(string key, string value) { s_values[key] = value; }

		public static void Save()
		{
			if (FilePath == null) return;
			Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
			var sb = new StringBuilder();
			foreach (var kv in s_values)
			{
				string kind = kv.Value is int ? "i" : kv.Value is float ? "f" : "s";
				string val = kv.Value is float f ? f.ToString("R", CultureInfo.InvariantCulture) : Convert.ToString(kv.Value, CultureInfo.InvariantCulture);
				sb.Append(Escape(kv.Key)).Append('\t').Append(kind).Append('\t').Append(Escape(val)).Append('\n');
			}
			File.WriteAllText(FilePath, sb.ToString());
		}

		internal static void Load()
		{
			s_values.Clear();
			if (FilePath == null || !File.Exists(FilePath)) return;
			foreach (var line in File.ReadAllLines(FilePath))
			{
				var p = line.Split('\t');
				if (p.Length != 3) continue;
				string key = Unescape(p[0]), val = Unescape(p[2]);
				if (p[1] == "i") s_values[key] = int.Parse(val, CultureInfo.InvariantCulture);
				else if (p[1] == "f") s_values[key] = float.Parse(val, CultureInfo.InvariantCulture);
				else s_values[key] = val;
			}
		}
		static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n"); }
		static string Unescape(string s)
		{
			var sb = new StringBuilder();
			for (int i = 0; i < s.Length; i++)
			{
				if (s[i] == '\\' && i + 1 < s.Length) { i++; sb.Append(s[i] == 't' ? '\t' : s[i] == 'n' ? '\n' : s[i]); }
				else sb.Append(s[i]);
			}
			return sb.ToString();
		}
	}

	public enum ScreenOrientation { Unknown = 0, Portrait = 1, PortraitUpsideDown = 2, LandscapeLeft = 3, LandscapeRight = 4, AutoRotation = 5, Landscape = 3 }
	public static class SleepTimeout { public const int NeverSleep = -1; public const int SystemSetting = -2; }

	public static class Screen
	{
		public static int width { get { return Engine.ScreenWidth; } }
		public static int height { get { return Engine.ScreenHeight; } }
		public static float dpi { get { return 160f; } }
		public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
		public static ScreenOrientation orientation { get; set; } = ScreenOrientation.LandscapeLeft;
		public static bool autorotateToLandscapeLeft { get; set; }
		public static bool autorotateToLandscapeRight { get; set; }
		public static bool autorotateToPortrait { get; set; }
		public static bool autorotateToPortraitUpsideDown { get; set; }
		public static bool fullScreen { get; set; }
	}

	public static partial class Engine
	{
		public static int ScreenWidth = 1920, ScreenHeight = 1080;
	}

	public class TextAsset : Object
	{
		readonly string m_text;
		public TextAsset() : this("") { }
		public TextAsset(string text) { m_text = text; }
		public string text { get { return m_text; } }
		public byte[] bytes { get { return Encoding.UTF8.GetBytes(m_text); } }
		public override string ToString() { return m_text; }
	}

	public class ScriptableObject : Object
	{
		public static T CreateInstance<T>() where T : ScriptableObject { return (T)CreateInstance(typeof(T)); }
		public static ScriptableObject CreateInstance(Type type)
		{
			var so = (ScriptableObject)Activator.CreateInstance(type, true);
			so.name = "";
			foreach (var name in new[] { "Awake", "OnEnable" })
			{
				var m = Engine.FindMethod(type, name, 0);
				if (m != null) Engine.Invoke(m, so, null);
			}
			return so;
		}
	}

	public static class Resources
	{
		static readonly Dictionary<string, Object> s_cache = new Dictionary<string, Object>();
		/// Where the shipped data files are (the copy of src/Resources beside the program).
		public static string Root = Path.Combine(AppContext.BaseDirectory, "Resources");

		public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }
		public static Object Load(string path) { return Load(path, typeof(Object)); }
		public static Object Load(string path, Type type)
		{
			string key = path + "|" + type.FullName;
			if (s_cache.TryGetValue(key, out var cached)) return cached;
			var file = FindFile(path);
			Object result = null;
			if (file != null)
			{
				string text = File.ReadAllText(file);
				if (typeof(ScriptableObject).IsAssignableFrom(type) && type != typeof(ScriptableObject))
				{
					var so = ScriptableObject.CreateInstance(type);
					JsonUtility.FromJsonOverwrite(text, so);
					result = so;
				}
				else if (type.IsAssignableFrom(typeof(TextAsset))) result = new TextAsset(text);
				else if (Path.GetExtension(file) == ".wav") result = Placeholder(path, type);
			}
			else result = Placeholder(path, type);
			if (result != null)
			{
				result.name = Path.GetFileName(path);
				s_cache[key] = result;
			}
			return result;
		}

		public static T[] LoadAll<T>(string path) where T : Object { return LoadAll(path, typeof(T)).Cast<T>().ToArray(); }
		public static Object[] LoadAll(string path, Type type)
		{
			string dir = Path.Combine(Root, path);
			if (!Directory.Exists(dir)) return new Object[0];
			return Directory.GetFiles(dir).Select(f => Load(Path.Combine(path, Path.GetFileNameWithoutExtension(f)), type)).Where(o => o != null).ToArray();
		}

		public static void UnloadUnusedAssets() { }

		/// Every object of the type, inactive ones and prefabs included.
		public static T[] FindObjectsOfTypeAll<T>() where T : Object
		{
			var all = Engine.AllObjects();
			if (typeof(T) == typeof(GameObject)) return all.Cast<T>().ToArray();
			return all.SelectMany(g => g.GetComponents<T>()).ToArray();
		}

		static string FindFile(string path)
		{
			string dir = Path.Combine(Root, Path.GetDirectoryName(path) ?? "");
			if (!Directory.Exists(dir)) return null;
			string name = Path.GetFileName(path);
			return Directory.GetFiles(dir).FirstOrDefault(f => Path.GetFileNameWithoutExtension(f) == name);
		}

		/// A blank placeholder for missing art, sound and prefabs; null for other missing things.
		static Object Placeholder(string path, Type type)
		{
			string name = Path.GetFileName(path);
			if (type == typeof(Object) || type == typeof(GameObject)) return Engine.NewAsset(name);
			if (type == typeof(AudioClip)) return AudioClip.Create(name, 44100, 1, 44100, false);
			if (type == typeof(Sprite)) return Sprite.Create(new Texture2D(1, 1), new Rect(0, 0, 1, 1), new Vector2(0.5f, 0.5f));
			if (type == typeof(Texture2D) || type == typeof(Texture)) return new Texture2D(1, 1);
			if (type == typeof(Material)) return new Material((Shader)null);
			return null;
		}
	}

	/// Unity's JSON mapping: public fields and [SerializeField] private fields, nested [Serializable] classes, arrays and lists.
	public static class JsonUtility
	{
		public static string ToJson(object obj, bool prettyPrint = false)
		{
			var sb = new StringBuilder();
			Write(sb, obj);
			return sb.ToString();
		}
		public static T FromJson<T>(string json) { return (T)FromJson(json, typeof(T)); }
		public static object FromJson(string json, Type type)
		{
			using (var doc = JsonDocument.Parse(json)) return Read(doc.RootElement, type, null);
		}
		public static void FromJsonOverwrite(string json, object objectToOverwrite)
		{
			using (var doc = JsonDocument.Parse(json)) Read(doc.RootElement, objectToOverwrite.GetType(), objectToOverwrite);
		}

		static IEnumerable<FieldInfo> Fields(Type t)
		{
			var list = new List<FieldInfo>();
			for (; t != null && t != typeof(object) && t != typeof(Object) && t != typeof(ScriptableObject); t = t.BaseType)
				list.InsertRange(0, t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where(f => !f.IsDefined(typeof(NonSerializedAttribute), false) && (f.IsPublic || f.IsDefined(typeof(SerializeField), false))));
			return list;
		}

		static object Read(JsonElement e, Type type, object target)
		{
			if (e.ValueKind == JsonValueKind.Null) return null;
			if (type == typeof(string)) return e.ValueKind == JsonValueKind.String ? e.GetString() : e.GetRawText();
			if (type == typeof(bool)) return e.ValueKind == JsonValueKind.True || (e.ValueKind == JsonValueKind.Number && e.GetDouble() != 0);
			if (type.IsEnum) return e.ValueKind == JsonValueKind.String ? Enum.Parse(type, e.GetString()) : Enum.ToObject(type, e.GetInt64());
			if (type.IsPrimitive || type == typeof(decimal)) return Convert.ChangeType(e.GetDouble(), type, CultureInfo.InvariantCulture);
			if (type.IsArray)
			{
				var et = type.GetElementType();
				var items = e.EnumerateArray().Select(x => Read(x, et, null)).ToArray();
				var arr = Array.CreateInstance(et, items.Length);
				for (int i = 0; i < items.Length; i++) arr.SetValue(items[i], i);
				return arr;
			}
			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
			{
				var list = (IList)Activator.CreateInstance(type);
				foreach (var x in e.EnumerateArray()) list.Add(Read(x, type.GetGenericArguments()[0], null));
				return list;
			}
			if (e.ValueKind != JsonValueKind.Object) return null;
			object obj = target ?? Activator.CreateInstance(type, true);
			foreach (var f in Fields(type))
				if (e.TryGetProperty(f.Name, out var v)) f.SetValue(obj, Read(v, f.FieldType, null));
			return obj;
		}

		static void Write(StringBuilder sb, object v)
		{
			if (v == null) { sb.Append("null"); return; }
			var t = v.GetType();
			if (v is string s) { sb.Append(JsonSerializer.Serialize(s)); return; }
			if (v is bool b) { sb.Append(b ? "true" : "false"); return; }
			if (t.IsEnum) { sb.Append(Convert.ToInt64(v)); return; }
			if (t.IsPrimitive) { sb.Append(Convert.ToString(v, CultureInfo.InvariantCulture)); return; }
			if (v is IList list)
			{
				sb.Append('[');
				for (int i = 0; i < list.Count; i++) { if (i > 0) sb.Append(','); Write(sb, list[i]); }
				sb.Append(']');
				return;
			}
			sb.Append('{');
			bool first = true;
			foreach (var f in Fields(t))
			{
				if (!first) sb.Append(',');
				first = false;
				sb.Append('"').Append(f.Name).Append("\":");
				Write(sb, f.GetValue(v));
			}
			sb.Append('}');
		}
	}

	[AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)] public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)] public class SpaceAttribute : Attribute { public SpaceAttribute() { } public SpaceAttribute(float height) { } }
	[AttributeUsage(AttributeTargets.Field)] public class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
	[AttributeUsage(AttributeTargets.Field)] public class TooltipAttribute : Attribute { public TooltipAttribute(string tooltip) { } }
	[AttributeUsage(AttributeTargets.Method)] public class ContextMenu : Attribute { public ContextMenu(string itemName) { } }
	[AttributeUsage(AttributeTargets.Class)] public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } public AddComponentMenu(string menuName, int order) { } }
	[AttributeUsage(AttributeTargets.Class)] public sealed class DisallowMultipleComponent : Attribute { }
	[AttributeUsage(AttributeTargets.Class)] public sealed class CreateAssetMenuAttribute : Attribute { public string fileName { get; set; } public string menuName { get; set; } public int order { get; set; } }
}

namespace UnityEngine.Serialization
{
	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
	public class FormerlySerializedAsAttribute : Attribute { public FormerlySerializedAsAttribute(string oldName) { } }
}
