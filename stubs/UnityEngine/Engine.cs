// Stand-in for the Unity engine player: the control class the host and the tests drive (boot, frames,
// the scene table, input, the log) and the loop that dispatches lifecycle messages, coroutines and Invoke.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public static partial class Engine
	{
		public const float FrameTime = 1f / 60f;
		public static readonly List<string> Log = new List<string>();
		public static readonly List<Exception> Exceptions = new List<Exception>();
		public static event Action<string> OnLog;

		static readonly List<GameObject> s_objects = new List<GameObject>();
		static readonly List<Behaviour> s_behaviours = new List<Behaviour>();
		static readonly List<KeyValuePair<Object, float>> s_destroyQueue = new List<KeyValuePair<Object, float>>();
		static readonly Dictionary<string, KeyValuePair<int, Action>> s_sceneTable = new Dictionary<string, KeyValuePair<int, Action>>();
		internal static readonly List<Scene> s_loadedScenes = new List<Scene>();
		static readonly List<Action> s_endOfFrame = new List<Action>();
		static int s_nextSceneHandle = 1;
		static int s_building;
		internal static Scene s_activeScene;
		internal static Scene s_buildScene;
		internal static bool BuildingAsset;
		internal static bool s_inFrame;
		internal static bool s_quit;

		public static bool Quitting { get { return s_quit; } }
		internal static Scene TargetScene { get { return s_buildScene.IsValid() ? s_buildScene : s_activeScene; } }
		internal static readonly Scene DontDestroyScene = new Scene(-1, "DontDestroyOnLoad", -1);

		// ---- boot, reset, frames ----
		static List<KeyValuePair<FieldInfo, object>> s_statics;

		/// Restores every static field of the game and the stand-ins to its value at the first reset, as a new process would have it.
		public static void Reset()
		{
			if (s_statics == null) { s_statics = SnapshotStatics(); return; }
			foreach (var kv in s_statics) RestoreStatic(kv.Key, kv.Value);
			Random.Reset();
		}

		/// Boots the engine: a reset, PlayerPrefs read from dataPath (null keeps them in memory only), then the [RuntimeInitializeOnLoadMethod] methods.
		/// The prefs are read before the first reset too, since the static constructors it runs may read them.
		public static void Boot(string dataPath = null)
		{
			for (int i = 0; i < 2; i++)
			{
				if (i == 1) Reset();
				Application.s_persistentDataPath = dataPath;
				PlayerPrefs.Load();
			}
			foreach (var m in typeof(Engine).Assembly.GetTypes().Where(t => !t.ContainsGenericParameters)
				.SelectMany(t => t.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				.Where(m => m.IsDefined(typeof(RuntimeInitializeOnLoadMethodAttribute), false)))
				Invoke(m, null, null);
		}

		/// Adds a scene to the table: its build index and the builder that makes its objects.
		public static void DefineScene(string name, int buildIndex, Action build) { s_sceneTable[name] = new KeyValuePair<int, Action>(buildIndex, build); }
		internal static int BuildIndexOf(string name) { return s_sceneTable.TryGetValue(name, out var e) ? e.Key : -1; }
		internal static string SceneNameOf(int index) { return s_sceneTable.Where(e => e.Value.Key == index).Select(e => e.Key).FirstOrDefault(); }
		public static IEnumerable<string> SceneNames { get { return s_sceneTable.Keys; } }

		public static void Step()
		{
			if (s_quit) return;
			s_inFrame = true;
			Time.Advance();
			Input.BeginFrame();
			foreach (var b in Snapshot()) if (b.isActiveAndEnabled && !b.m_started) { b.m_started = true; Call(b, "Start"); }
			foreach (var b in Snapshot()) if (b.m_started && b.isActiveAndEnabled) Call(b, "FixedUpdate");
			foreach (var b in Snapshot()) if (b.m_started && b.isActiveAndEnabled) Call(b, "Update");
			RunInvokes();
			RunCoroutines(false);
			foreach (var b in Snapshot()) if (b.m_started && b.isActiveAndEnabled) Call(b, "LateUpdate");
			foreach (var b in Snapshot()) if (b.isActiveAndEnabled) Call(b, "OnGUI");
			foreach (var b in Snapshot()) if (b.isActiveAndEnabled && b.GetComponent<Camera>() != null) PostRender(b);
			RunCoroutines(true);
			var eof = s_endOfFrame.ToArray(); s_endOfFrame.Clear();
			foreach (var a in eof) Guard(a);
			foreach (var kv in s_destroyQueue.ToArray())
				if (kv.Value <= Time.time) { s_destroyQueue.Remove(kv); DestroyNow(kv.Key); }
			s_inFrame = false;
			SceneManager.ProcessPending();
			Input.EndFrame();
		}

		public static void RunFrames(int frames) { for (int i = 0; i < frames && !s_quit; i++) Step(); }
		public static void Run(float seconds) { RunFrames(Mathf.CeilToInt(seconds / FrameTime - 0.001f)); }
		internal static void AtEndOfFrame(Action a) { s_endOfFrame.Add(a); }

		public static void Quit()
		{
			if (s_quit) return;
			foreach (var b in Snapshot()) if (b.m_awoken) Call(b, "OnApplicationQuit");
			PlayerPrefs.Save();
			s_quit = true;
			Debug.Log("Application.Quit");
		}

		public static void WriteLog(string line)
		{
			Log.Add(line);
			OnLog?.Invoke(line);
		}

		// ---- statics snapshot ----
		static List<KeyValuePair<FieldInfo, object>> SnapshotStatics()
		{
			var list = new List<KeyValuePair<FieldInfo, object>>();
			// Every static constructor first, so what one of them sets in another class's fields (an event subscription) is kept.
			var types = typeof(Engine).Assembly.GetTypes().Where(t => !t.ContainsGenericParameters).ToList();
			types.RemoveAll(t => { try { System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(t.TypeHandle); return false; } catch (Exception) { return true; } });
			foreach (var t in types)
			{
				foreach (var f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsLiteral || f.Name == nameof(s_statics)) continue;
					if (t == typeof(Engine) && f.IsPublic && !f.IsInitOnly) continue; // the device settings a test or the host chooses
					list.Add(new KeyValuePair<FieldInfo, object>(f, CopyValue(f.GetValue(null))));
				}
			}
			return list;
		}

		static object CopyValue(object v)
		{
			if (v is Array a) return a.Clone();
			if (v != null && v.GetType().IsGenericType && v is IEnumerable && !(v is Object) && v.GetType().GetConstructor(new[] { v.GetType().GetInterfaces().FirstOrDefault(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IEnumerable<>)) ?? typeof(void) }) != null)
				return Activator.CreateInstance(v.GetType(), v);
			return v;
		}

		static void RestoreStatic(FieldInfo f, object saved)
		{
			object current = f.GetValue(null);
			if (f.IsInitOnly)
			{
				if (current == null || current is string || current.GetType().IsValueType || current is Object) return;
				if (current is Array ca && saved is Array sa) { Array.Copy(sa, ca, sa.Length); return; }
				if (current is IEnumerable && saved is IEnumerable && current.GetType() == saved?.GetType())
				{
					var t = current.GetType();
					t.GetMethod("Clear", System.Type.EmptyTypes)?.Invoke(current, null);
					if (current is IDictionary d) foreach (DictionaryEntry e in (IDictionary)saved) d[e.Key] = e.Value;
					else
					{
						var add = t.GetMethods().FirstOrDefault(m => (m.Name == "Add" || m.Name == "Enqueue" || m.Name == "Push") && m.GetParameters().Length == 1);
						if (add != null) foreach (var e in (IEnumerable)saved) add.Invoke(current, new[] { e });
					}
				}
				return;
			}
			f.SetValue(null, CopyValue(saved));
		}

		// ---- objects ----
		internal static void Register(GameObject go) { s_objects.Add(go); }
		internal static IEnumerable<GameObject> LiveObjects()
		{
			foreach (var g in s_objects.ToArray()) if (!g.m_destroyed && !g.m_isAsset) yield return g;
		}
		internal static GameObject[] AllObjects() { return s_objects.Where(g => !g.m_destroyed).ToArray(); }
		internal static IEnumerable<Behaviour> Snapshot() { return s_behaviours.ToArray(); }

		internal static IEnumerable<GameObject> Descendants(GameObject go, bool includeInactive)
		{
			if (!includeInactive && !go.activeInHierarchy) yield break;
			yield return go;
			foreach (var c in go.m_transform.m_children.ToArray())
				foreach (var g in Descendants(c.m_gameObject, includeInactive)) yield return g;
		}

		internal static GameObject FindActive(string path)
		{
			return FindAll(path).FirstOrDefault(g => g.activeInHierarchy);
		}

		/// Objects whose name, or path ending (a/b), matches; active or not.
		public static IEnumerable<GameObject> FindAll(string path)
		{
			bool rooted = path.StartsWith("/");
			var parts = path.Trim('/').Split('/');
			foreach (var g in LiveObjects())
			{
				if (g.name != parts[parts.Length - 1]) continue;
				var t = g.m_transform;
				bool ok = true;
				for (int i = parts.Length - 2; i >= 0 && ok; i--)
				{
					t = t.m_parent;
					ok = t != null && t.m_gameObject.name == parts[i];
				}
				if (ok && rooted && t.m_parent != null) ok = false;
				if (ok) yield return g;
			}
		}

		public static GameObject Find(string path) { return FindActive(path) ?? FindAll(path).FirstOrDefault(); }

		/// Makes a prefab-like object that stays outside every scene (used by the host's table and Resources).
		public static GameObject NewAsset(string name)
		{
			BuildingAsset = true;
			try { return new GameObject(name); }
			finally { BuildingAsset = false; }
		}

		internal static void ComponentAdded(Component c)
		{
			if (c is Behaviour b)
			{
				s_behaviours.Add(b);
				Refresh(b);
			}
		}

		internal static List<Behaviour> ActiveSnapshot(GameObject go) { return Descendants(go, true).SelectMany(g => g.m_components.OfType<Behaviour>()).ToList(); }
		internal static void ActiveChanged(List<Behaviour> subtree)
		{
			foreach (var b in subtree) Refresh(b);
		}
		internal static void EnabledChanged(Behaviour b) { Refresh(b); }

		static void Refresh(Behaviour b)
		{
			if (s_building > 0 || b.m_destroyed || b.m_gameObject.m_isAsset) return;
			bool active = b.m_gameObject.activeInHierarchy;
			if (active && !b.m_awoken) { b.m_awoken = true; Call(b, "Awake"); }
			if (b.m_destroyed) return;
			bool want = b.m_gameObject.activeInHierarchy && b.m_enabled;
			if (want && !b.m_enableSent) { b.m_enableSent = true; Call(b, "OnEnable"); }
			else if (!want && b.m_enableSent) { b.m_enableSent = false; Call(b, "OnDisable"); }
			if (!b.m_gameObject.activeInHierarchy && b is MonoBehaviour mb) StopAllCoroutines(mb);
		}

		internal static void BeginBuild(Scene s) { s_building++; s_buildScene = s; }
		internal static void EndBuild(IEnumerable<GameObject> made)
		{
			s_building--;
			s_buildScene = default(Scene);
			foreach (var g in made.ToArray())
				foreach (var b in g.m_components.OfType<Behaviour>().ToArray()) Refresh(b);
		}

		internal static void QueueDestroy(Object obj, float t)
		{
			if (obj is GameObject || obj is Component) s_destroyQueue.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
			else obj.m_destroyed = true;
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj.m_destroyed) return;
			if (obj is GameObject go)
			{
				foreach (Transform c in go.m_transform.m_children.ToArray()) DestroyNow(c.m_gameObject);
				foreach (var comp in go.m_components.ToArray()) if (!(comp is Transform)) DestroyComponent(comp);
				if (go.m_transform.m_parent != null) go.m_transform.m_parent.m_children.Remove(go.m_transform);
				go.m_transform.m_parent = null;
				go.m_transform.m_destroyed = true;
				go.m_destroyed = true;
				s_objects.Remove(go);
			}
			else if (obj is Transform t) DestroyNow(t.m_gameObject);
			else if (obj is Component comp) DestroyComponent(comp);
			else obj.m_destroyed = true;
		}

		static void DestroyComponent(Component c)
		{
			if (c.m_destroyed) return;
			if (c is Behaviour b)
			{
				if (b.m_enableSent) { b.m_enableSent = false; Call(b, "OnDisable"); }
				if (b.m_awoken) Call(b, "OnDestroy");
				if (b is MonoBehaviour mb) { StopAllCoroutines(mb); CancelInvoke(mb, null); }
				s_behaviours.Remove(b);
			}
			c.m_destroyed = true;
			c.m_gameObject.m_components.Remove(c);
		}

		// ---- Instantiate ----
		internal static Object Clone(Object original, Transform parent, bool worldStays, Vector3? position, Quaternion? rotation)
		{
			if (original is null) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject src = original as GameObject ?? (original as Component)?.gameObject;
			if (src == null)
			{
				var copy = original.ShallowCopy();
				copy.m_id = NewId();
				copy.name = original.name + "(Clone)";
				return copy;
			}
			var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			var made = new List<GameObject>();
			var scene = parent != null ? parent.m_gameObject.m_scene : s_activeScene;
			BeginBuild(scene);
			GameObject root;
			try
			{
				root = CloneTree(src, map, made);
				root.name = src.name + "(Clone)";
				foreach (var g in made) foreach (var c in g.m_components) FixReferences(c, map);
				if (parent != null) root.m_transform.SetParent(parent, worldStays);
				if (position.HasValue) root.m_transform.position = position.Value;
				if (rotation.HasValue) root.m_transform.rotation = rotation.Value;
			}
			finally { EndBuild(made); }
			return original is GameObject ? root : (Object)map[original];
		}

		static int NewId() { return Object.NewId(); }

		static GameObject CloneTree(GameObject src, Dictionary<object, object> map, List<GameObject> made)
		{
			var go = (GameObject)src.ShallowCopy();
			go.m_id = NewId();
			go.m_isAsset = false;
			go.m_destroyed = false;
			go.m_scene = TargetScene;
			typeof(GameObject).GetField("m_components", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(go, new List<Component>());
			map[src] = go;
			made.Add(go);
			s_objects.Add(go);
			foreach (var c in src.m_components)
			{
				if (c.m_destroyed) continue;
				var cc = (Component)c.ShallowCopy();
				cc.m_id = NewId();
				cc.m_gameObject = go;
				if (cc is Behaviour b) { b.m_awoken = false; b.m_enableSent = false; b.m_started = false; s_behaviours.Add(b); }
				if (cc is Transform t)
				{
					typeof(Transform).GetField("m_children", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(t, new List<Transform>());
					t.m_parent = null;
					go.m_transform = t;
				}
				go.m_components.Add(cc);
				map[c] = cc;
			}
			foreach (var child in src.m_transform.m_children)
			{
				var cg = CloneTree(child.m_gameObject, map, made);
				cg.m_transform.m_parent = go.m_transform;
				go.m_transform.m_children.Add(cg.m_transform);
			}
			return go;
		}

		static void FixReferences(object obj, Dictionary<object, object> map)
		{
			for (var t = obj.GetType(); t != null && t != typeof(Object) && t != typeof(object); t = t.BaseType)
			{
				foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.Name == "m_gameObject" || f.Name == "m_parent" || f.Name == "m_children" || f.Name == "m_transform" || f.Name == "m_components") continue;
					var v = f.GetValue(obj);
					var nv = MapValue(v, map, 0);
					if (!ReferenceEquals(v, nv)) f.SetValue(obj, nv);
				}
			}
		}

		static object MapValue(object v, Dictionary<object, object> map, int depth)
		{
			if (v == null || depth > 4) return v;
			if (v is Object o) return map.TryGetValue(o, out var m) ? m : v;
			if (v is string || v is Delegate || v.GetType().IsPrimitive || v.GetType().IsEnum) return v;
			if (v is Array a)
			{
				var na = (Array)a.Clone();
				for (int i = 0; i < na.Length; i++) na.SetValue(MapValue(na.GetValue(i), map, depth + 1), i);
				return na;
			}
			if (v is IList list && v.GetType().IsGenericType && v.GetType().GetGenericTypeDefinition() == typeof(List<>))
			{
				var nl = (IList)Activator.CreateInstance(v.GetType());
				foreach (var e in list) nl.Add(MapValue(e, map, depth + 1));
				return nl;
			}
			if (!v.GetType().IsValueType && v.GetType().IsDefined(typeof(SerializableAttribute), false) && !(v is IEnumerable))
			{
				var copy = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(v, null);
				foreach (var f in v.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
					f.SetValue(copy, MapValue(f.GetValue(copy), map, depth + 1));
				return copy;
			}
			return v;
		}

		// ---- messages ----
		static readonly Dictionary<(Type, string, int), MethodInfo> s_methods = new Dictionary<(Type, string, int), MethodInfo>();

		/// The most derived instance method of that name (public or not) taking argCount parameters (-1: zero or one).
		internal static MethodInfo FindMethod(Type type, string name, int argCount)
		{
			var key = (type, name, argCount);
			if (s_methods.TryGetValue(key, out var found)) return found;
			for (var t = type; t != null && t != typeof(Object); t = t.BaseType)
			{
				found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where(m => m.Name == name && !m.IsGenericMethodDefinition && (argCount < 0 ? m.GetParameters().Length <= 1 : m.GetParameters().Length == argCount))
					.OrderBy(m => m.GetParameters().Length).FirstOrDefault();
				if (found != null) break;
			}
			s_methods[key] = found;
			return found;
		}

		internal static object Call(Behaviour b, string name, params object[] args)
		{
			var m = FindMethod(b.GetType(), name, args.Length);
			if (m == null) return null;
			return Invoke(m, b, args);
		}

		internal static object Invoke(MethodInfo m, object target, object[] args)
		{
			try
			{
				var r = m.Invoke(target, args == null || args.Length == 0 ? null : args);
				if (r is IEnumerator e && target is MonoBehaviour mb && m.ReturnType == typeof(IEnumerator)) StartCoroutine(mb, e, m.Name);
				return r;
			}
			catch (TargetInvocationException ex) { Debug.LogException(ex.InnerException); return null; }
		}

		internal static void Guard(Action a)
		{
			try { a(); }
			catch (Exception ex) { Debug.LogException(ex); }
		}

		internal static void SendMessage(GameObject go, string method, object value, SendMessageOptions options, bool quiet)
		{
			if (go == null || !go.activeInHierarchy) return;
			bool any = false;
			foreach (var c in go.m_components.OfType<MonoBehaviour>().ToArray())
			{
				var m = FindMethod(c.GetType(), method, value == null ? 0 : 1) ?? (value == null ? FindMethod(c.GetType(), method, 1) : null);
				if (m == null) continue;
				any = true;
				object[] args = m.GetParameters().Length == 0 ? null : new[] { value ?? DefaultOf(m.GetParameters()[0].ParameterType) };
				Invoke(m, c, args);
			}
			if (!any && !quiet && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + method + " has no receiver!");
		}

		static object DefaultOf(Type t) { return t.IsValueType ? Activator.CreateInstance(t) : null; }

		/// An animation event: calls the method on the object's components, as a clip would. Returns false when no component has it.
		public static bool SendEvent(GameObject go, string method, object argument = null)
		{
			if (go == null) return false;
			bool any = go.m_components.OfType<MonoBehaviour>().Any(c => FindMethod(c.GetType(), method, -1) != null);
			if (any) SendMessage(go, method, argument, SendMessageOptions.DontRequireReceiver, true);
			return any;
		}

		// ---- coroutines ----
		static readonly List<Coroutine> s_coroutines = new List<Coroutine>();

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string name)
		{
			if (routine == null) return null;
			if (!owner.gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
				return null;
			}
			var c = new Coroutine { owner = owner, routineName = name, root = routine };
			c.stack.Push(routine);
			s_coroutines.Add(c);
			Advance(c);
			return c;
		}

		internal static void StopCoroutine(MonoBehaviour owner, Coroutine co, IEnumerator routine, string name)
		{
			foreach (var c in s_coroutines.ToArray())
				if (c.owner == owner && (c == co || (routine != null && c.root == routine) || (name != null && c.routineName == name))) Finish(c);
		}

		internal static void StopAllCoroutines(MonoBehaviour owner)
		{
			foreach (var c in s_coroutines.ToArray()) if (ReferenceEquals(c.owner, owner)) Finish(c);
		}

		static void Finish(Coroutine c) { c.done = true; s_coroutines.Remove(c); }

		static void Advance(Coroutine c)
		{
			c.wait = null;
			c.lastFrame = Time.frameCount;
			while (!c.done)
			{
				var top = c.stack.Peek();
				bool moved;
				try { moved = top.MoveNext(); }
				catch (Exception ex) { Debug.LogException(ex); Finish(c); return; }
				if (!moved)
				{
					c.stack.Pop();
					if (c.stack.Count == 0) { Finish(c); return; }
					continue;
				}
				var y = top.Current;
				if (y is IEnumerator nested && !(y is CustomYieldInstruction)) { c.stack.Push(nested); continue; }
				c.wait = y;
				if (y is WaitForSeconds ws) c.wakeTime = Time.time + ws.m_Seconds;
				else if (y is WaitForSecondsRealtime wr) c.wakeTime = Time.realtimeSinceStartup + wr.waitTime;
				return;
			}
		}

		static bool Ready(Coroutine c, bool endOfFrame)
		{
			var w = c.wait;
			if (w is WaitForEndOfFrame) return endOfFrame;
			if (endOfFrame) return false;
			if (c.lastFrame == Time.frameCount) return false;
			if (w == null) return true;
			if (w is WaitForSeconds) return Time.time >= c.wakeTime - 1e-5f;
			if (w is WaitForSecondsRealtime) return Time.realtimeSinceStartup >= c.wakeTime - 1e-5f;
			if (w is CustomYieldInstruction cy) return !cy.keepWaiting;
			if (w is Coroutine other) return other.done;
			if (w is AsyncOperation op) return op.isDone;
			return true;
		}

		static void RunCoroutines(bool endOfFrame)
		{
			foreach (var c in s_coroutines.ToArray())
			{
				if (c.done) continue;
				if (c.owner == null || !c.owner.gameObject.activeInHierarchy) { Finish(c); continue; }
				if (Ready(c, endOfFrame)) Advance(c);
			}
		}

		// ---- Invoke ----
		class Pending { public MonoBehaviour owner; public string method; public float time; public float repeat; }
		static readonly List<Pending> s_invokes = new List<Pending>();

		internal static void AddInvoke(MonoBehaviour owner, string method, float time, float repeat)
		{
			s_invokes.Add(new Pending { owner = owner, method = method, time = Time.time + time, repeat = repeat });
		}
		internal static void CancelInvoke(MonoBehaviour owner, string method) { s_invokes.RemoveAll(p => ReferenceEquals(p.owner, owner) && (method == null || p.method == method)); }
		internal static bool IsInvoking(MonoBehaviour owner, string method) { return s_invokes.Any(p => ReferenceEquals(p.owner, owner) && (method == null || p.method == method)); }

		static void RunInvokes()
		{
			foreach (var p in s_invokes.OrderBy(p => p.time).ToArray())
			{
				if (p.time > Time.time + 1e-5f || !s_invokes.Contains(p)) continue;
				if (p.owner == null) { s_invokes.Remove(p); continue; }
				if (p.repeat > 0f) p.time += p.repeat; else s_invokes.Remove(p);
				if (!p.owner.gameObject.activeInHierarchy) continue;
				var m = FindMethod(p.owner.GetType(), p.method, 0);
				if (m == null) { Debug.LogError("Trying to Invoke method: " + p.owner.GetType().Name + "." + p.method + " couldn't be called."); continue; }
				Invoke(m, p.owner, null);
			}
		}
	}

	public partial class Object
	{
		internal Object ShallowCopy() { return (Object)MemberwiseClone(); }
		internal static int NewId() { return ++s_nextId; }
	}

	public partial class Behaviour
	{
		internal bool m_awoken, m_enableSent, m_started;
	}

	[AttributeUsage(AttributeTargets.Method)]
	public class RuntimeInitializeOnLoadMethodAttribute : Attribute
	{
		public RuntimeInitializeOnLoadMethodAttribute() { }
		public RuntimeInitializeOnLoadMethodAttribute(RuntimeInitializeLoadType loadType) { }
	}
	public enum RuntimeInitializeLoadType { AfterSceneLoad = 0, BeforeSceneLoad = 1 }

	// ---- yield instructions ----
	public class YieldInstruction { }
	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal string routineName;
		internal IEnumerator root;
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal object wait;
		internal float wakeTime;
		internal int lastFrame;
		internal bool done;
	}
	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float m_Seconds;
		public WaitForSeconds(float seconds) { m_Seconds = seconds; }
	}
	public sealed class WaitForEndOfFrame : YieldInstruction { }
	public sealed class WaitForFixedUpdate : YieldInstruction { }
	public abstract class CustomYieldInstruction : IEnumerator
	{
		public abstract bool keepWaiting { get; }
		public object Current { get { return null; } }
		public bool MoveNext() { return keepWaiting; }
		public void Reset() { }
	}
	public class WaitForSecondsRealtime : CustomYieldInstruction
	{
		public float waitTime { get; set; }
		public WaitForSecondsRealtime(float time) { waitTime = time; }
		public override bool keepWaiting { get { return false; } }
	}
	public sealed class WaitUntil : CustomYieldInstruction
	{
		readonly Func<bool> m_Predicate;
		public WaitUntil(Func<bool> predicate) { m_Predicate = predicate; }
		public override bool keepWaiting { get { return !m_Predicate(); } }
	}
	public sealed class WaitWhile : CustomYieldInstruction
	{
		readonly Func<bool> m_Predicate;
		public WaitWhile(Func<bool> predicate) { m_Predicate = predicate; }
		public override bool keepWaiting { get { return m_Predicate(); } }
	}
}
