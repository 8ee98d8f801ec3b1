// Stand-in for UnityEngine.SceneManagement and AsyncOperation: scenes are built from the host's scene table
// (Engine.DefineScene); a build index is the table's number for the scene.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine.SceneManagement
{
	public enum LoadSceneMode { Single = 0, Additive = 1 }

	public struct Scene
	{
		readonly int m_handle;
		readonly string m_name;
		readonly int m_buildIndex;
		internal Scene(int handle, string name, int buildIndex) { m_handle = handle; m_name = name; m_buildIndex = buildIndex; }
		public int handle { get { return m_handle; } }
		public string name { get { return m_name; } }
		public int buildIndex { get { return m_buildIndex; } }
		public string path { get { return m_name == null ? null : "Assets/Scenes/" + m_name + ".unity"; } }
		public bool isLoaded { get { int h = m_handle; return Engine.s_loadedScenes.Any(s => s.m_handle == h); } }
		public int rootCount { get { return GetRootGameObjects().Length; } }
		public bool IsValid() { return m_handle != 0; }
		public GameObject[] GetRootGameObjects()
		{
			int h = m_handle;
			return Engine.LiveObjects().Where(g => g.transform.parent == null && g.scene.m_handle == h).ToArray();
		}
		public static bool operator ==(Scene a, Scene b) { return a.m_handle == b.m_handle; }
		public static bool operator !=(Scene a, Scene b) { return a.m_handle != b.m_handle; }
		public override bool Equals(object o) { return o is Scene s && s == this; }
		public override int GetHashCode() { return m_handle; }
	}

	public static class SceneManager
	{
		public static event Action<Scene, LoadSceneMode> sceneLoaded;
		public static event Action<Scene> sceneUnloaded;
		public static event Action<Scene, Scene> activeSceneChanged;
		static readonly List<AsyncOperation> s_pending = new List<AsyncOperation>();
		static int s_nextHandle = 1;

		public static int sceneCount { get { return Engine.s_loadedScenes.Count; } }
		public static int sceneCountInBuildSettings { get { return Engine.SceneNames.Count(); } }
		public static Scene GetActiveScene() { return Engine.s_activeScene; }
		public static Scene GetSceneAt(int index) { return Engine.s_loadedScenes[index]; }
		public static Scene GetSceneByName(string name) { return Engine.s_loadedScenes.FirstOrDefault(s => s.name == name); }
		public static bool SetActiveScene(Scene scene)
		{
			if (!scene.isLoaded) return false;
			var old = Engine.s_activeScene;
			Engine.s_activeScene = scene;
			if (old != scene) activeSceneChanged?.Invoke(old, scene);
			return true;
		}

		public static void LoadScene(string sceneName, LoadSceneMode mode = LoadSceneMode.Single) { Request(sceneName, mode, true); }
		public static void LoadScene(int sceneBuildIndex, LoadSceneMode mode = LoadSceneMode.Single) { Request(Engine.SceneNameOf(sceneBuildIndex) ?? ("#" + sceneBuildIndex), mode, true); }
		public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode = LoadSceneMode.Single) { return Request(sceneName, mode, false); }
		public static AsyncOperation LoadSceneAsync(int sceneBuildIndex, LoadSceneMode mode = LoadSceneMode.Single) { return Request(Engine.SceneNameOf(sceneBuildIndex) ?? ("#" + sceneBuildIndex), mode, false); }

		static AsyncOperation Request(string name, LoadSceneMode mode, bool now)
		{
			if (Engine.BuildIndexOf(name) < 0)
			{
				Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings");
				return null;
			}
			var op = new AsyncOperation(() => Load(name, mode), now ? 0 : 4);
			if (now && !Engine.s_inFrame) op.Tick();
			else s_pending.Add(op);
			return op;
		}

		internal static void ProcessPending()
		{
			foreach (var op in s_pending.ToArray())
			{
				op.Tick();
				if (op.isDone) s_pending.Remove(op);
			}
		}

		public static Scene CreateScene(string sceneName)
		{
			var s = new Scene(s_nextHandle++, sceneName, -1);
			Engine.s_loadedScenes.Add(s);
			return s;
		}

		[Obsolete("Use SceneManager.UnloadSceneAsync.")]
		public static bool UnloadScene(string sceneName)
		{
			var s = GetSceneByName(sceneName);
			if (!s.IsValid()) return false;
			Unload(s);
			return true;
		}
		public static AsyncOperation UnloadSceneAsync(string sceneName)
		{
			var s = GetSceneByName(sceneName);
			if (!s.IsValid()) return null;
			Unload(s);
			var op = new AsyncOperation(() => { }, 0);
			op.Tick();
			return op;
		}

		static void Unload(Scene s)
		{
			foreach (var g in s.GetRootGameObjects()) Engine.DestroyNow(g);
			Engine.s_loadedScenes.Remove(s);
			sceneUnloaded?.Invoke(s);
			if (Engine.s_activeScene == s && Engine.s_loadedScenes.Count > 0) SetActiveScene(Engine.s_loadedScenes[0]);
		}

		static void Load(string name, LoadSceneMode mode)
		{
			if (mode == LoadSceneMode.Single)
				foreach (var old in Engine.s_loadedScenes.ToArray()) Unload(old);
			var scene = new Scene(s_nextHandle++, name, Engine.BuildIndexOf(name));
			Engine.s_loadedScenes.Add(scene);
			var before = new HashSet<GameObject>(Engine.LiveObjects());
			Engine.BeginBuild(scene);
			try { Engine.BuildScene(name); }
			catch (Exception ex) { Debug.LogException(ex); }
			finally { Engine.EndBuild(Engine.LiveObjects().Where(g => !before.Contains(g))); }
			Time.s_levelLoad = Time.time;
			if (mode == LoadSceneMode.Single) SetActiveScene(scene);
			sceneLoaded?.Invoke(scene, mode);
		}
	}
}

namespace UnityEngine
{
	public class AsyncOperation : YieldInstruction
	{
		readonly Action m_load;
		readonly int m_frames;
		int m_tick;
		bool m_done;
		public AsyncOperation() : this(() => { }, 0) { }
		internal AsyncOperation(Action load, int frames) { m_load = load; m_frames = frames; }
		public bool isDone { get { return m_done; } }
		public float progress { get { return m_done ? 1f : Mathf.Min(0.9f, 0.9f * m_tick / Mathf.Max(1, m_frames)); } }
		public bool allowSceneActivation { get; set; } = true;
		public int priority { get; set; }
		public event Action<AsyncOperation> completed;
		internal void Tick()
		{
			if (m_done) return;
			if (m_tick < m_frames) { m_tick++; return; }
			if (!allowSceneActivation) return;
			m_done = true;
			m_load();
			completed?.Invoke(this);
		}
	}

	public static partial class Engine
	{
		internal static void BuildScene(string name)
		{
			if (s_sceneTable.TryGetValue(name, out var e)) e.Value?.Invoke();
		}
	}
}
