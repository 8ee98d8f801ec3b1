// Stand-in for UnityEngine.Playables and UnityEngine.Timeline: playable assets and behaviours, script
// playables, timeline tracks and clips, and a PlayableDirector that plays a timeline on the game clock,
// telling each clip's behaviour when its clip starts (OnBehaviourPlay), runs (ProcessFrame) and ends (OnBehaviourPause).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Playables
{
	public struct FrameData
	{
		public float deltaTime { get; internal set; }
	}

	/// The graph a director builds when it plays: the behaviours of the playables made in it.
	public struct PlayableGraph
	{
		internal List<PlayableBehaviour> m_behaviours;
		public bool IsValid() { return m_behaviours != null; }
	}

	public struct Playable
	{
		internal PlayableBehaviour m_behaviour;
		public static Playable Null { get { return default(Playable); } }
		public bool IsValid() { return m_behaviour != null; }
	}

	public interface IPlayableBehaviour
	{
		void OnGraphStart(Playable playable);
		void OnGraphStop(Playable playable);
		void OnPlayableCreate(Playable playable);
		void OnPlayableDestroy(Playable playable);
		void OnBehaviourPlay(Playable playable, FrameData info);
		void OnBehaviourPause(Playable playable, FrameData info);
		void PrepareFrame(Playable playable, FrameData info);
		void ProcessFrame(Playable playable, FrameData info, object playerData);
	}

	public abstract class PlayableBehaviour : IPlayableBehaviour, ICloneable
	{
		public virtual void OnGraphStart(Playable playable) { }
		public virtual void OnGraphStop(Playable playable) { }
		public virtual void OnPlayableCreate(Playable playable) { }
		public virtual void OnPlayableDestroy(Playable playable) { }
		public virtual void OnBehaviourPlay(Playable playable, FrameData info) { }
		public virtual void OnBehaviourPause(Playable playable, FrameData info) { }
		public virtual void PrepareFrame(Playable playable, FrameData info) { }
		public virtual void ProcessFrame(Playable playable, FrameData info, object playerData) { }
		public virtual object Clone() { return MemberwiseClone(); }
	}

	public struct ScriptPlayable<T> where T : class, IPlayableBehaviour, new()
	{
		T m_behaviour;
		public static ScriptPlayable<T> Create(PlayableGraph graph, int inputCount = 0) { return Make(graph, new T()); }
		/// A playable whose behaviour is a copy of the template.
		public static ScriptPlayable<T> Create(PlayableGraph graph, T template, int inputCount = 0)
		{
			return Make(graph, template is ICloneable c ? (T)c.Clone() : new T());
		}
		static ScriptPlayable<T> Make(PlayableGraph graph, T behaviour)
		{
			var p = new ScriptPlayable<T> { m_behaviour = behaviour };
			if (behaviour is PlayableBehaviour pb && graph.m_behaviours != null) graph.m_behaviours.Add(pb);
			behaviour.OnPlayableCreate(p);
			return p;
		}
		public T GetBehaviour() { return m_behaviour; }
		public static implicit operator Playable(ScriptPlayable<T> playable) { return new Playable { m_behaviour = playable.m_behaviour as PlayableBehaviour }; }
	}

	public interface IPlayableAsset
	{
		double duration { get; }
		Playable CreatePlayable(PlayableGraph graph, GameObject owner);
	}

	public abstract class PlayableAsset : ScriptableObject, IPlayableAsset
	{
		public abstract Playable CreatePlayable(PlayableGraph graph, GameObject owner);
		public virtual double duration { get { return 0d; } }
	}

	public enum PlayState { Paused = 0, Playing = 1 }

	/// Plays its TimelineAsset on the game clock from Play() until the timeline's end or Stop().
	public class PlayableDirector : Behaviour
	{
		class Running { public Timeline.TimelineClip clip; public Playable playable; public bool on; }
		readonly List<Running> m_running = new List<Running>();
		PlayableGraph m_graph;

		public PlayableAsset playableAsset { get; set; }
		public bool playOnAwake { get; set; } = true;
		public double time { get; set; }
		public double duration { get { return playableAsset != null ? playableAsset.duration : 0d; } }
		public PlayState state { get; private set; }
		public event Action<PlayableDirector> played;
		public event Action<PlayableDirector> stopped;

		public void Play()
		{
			if (state == PlayState.Playing) return;
			if (!m_graph.IsValid()) Build();
			state = PlayState.Playing;
			played?.Invoke(this);
		}

		public void Stop()
		{
			if (!m_graph.IsValid()) return;
			foreach (var r in m_running)
			{
				Guard(() => { if (r.on) r.playable.m_behaviour.OnBehaviourPause(r.playable, new FrameData()); });
				Guard(() => r.playable.m_behaviour.OnGraphStop(r.playable));
				Guard(() => r.playable.m_behaviour.OnPlayableDestroy(r.playable));
			}
			m_running.Clear();
			m_graph = default(PlayableGraph);
			state = PlayState.Paused;
			time = 0d;
			stopped?.Invoke(this);
		}

		public void Pause() { state = PlayState.Paused; }
		public void Resume() { if (m_graph.IsValid()) state = PlayState.Playing; }

		void Build()
		{
			m_graph = new PlayableGraph { m_behaviours = new List<PlayableBehaviour>() };
			var timeline = playableAsset as Timeline.TimelineAsset;
			if (timeline == null) return;
			foreach (var clip in timeline.GetOutputTracks().SelectMany(t => t.GetClips()))
			{
				if (!(clip.asset is IPlayableAsset asset)) continue;
				Playable p = default(Playable);
				Guard(() => p = asset.CreatePlayable(m_graph, gameObject));
				if (p.IsValid()) m_running.Add(new Running { clip = clip, playable = p });
			}
			foreach (var r in m_running) Guard(() => r.playable.m_behaviour.OnGraphStart(r.playable));
		}

		void Awake() { if (playOnAwake && playableAsset != null) Play(); }
		void OnDisable() { Stop(); }

		void Update()
		{
			if (state != PlayState.Playing) return;
			time += Time.deltaTime;
			var info = new FrameData { deltaTime = Time.deltaTime };
			foreach (var r in m_running.ToArray())
			{
				bool inside = time >= r.clip.start && time < r.clip.end;
				if (inside && !r.on) { r.on = true; Guard(() => r.playable.m_behaviour.OnBehaviourPlay(r.playable, info)); }
				if (inside)
				{
					Guard(() => r.playable.m_behaviour.PrepareFrame(r.playable, info));
					Guard(() => r.playable.m_behaviour.ProcessFrame(r.playable, info, null));
				}
				if (!inside && r.on) { r.on = false; Guard(() => r.playable.m_behaviour.OnBehaviourPause(r.playable, info)); }
			}
			if (time >= duration) Stop();
		}

		static void Guard(Action a)
		{
			try { a(); }
			catch (Exception ex) { Debug.LogException(ex); }
		}
	}
}

namespace UnityEngine.Timeline
{
	using UnityEngine.Playables;

	[AttributeUsage(AttributeTargets.Class)]
	public class TrackColorAttribute : Attribute
	{
		public TrackColorAttribute(float r, float g, float b) { color = new Color(r, g, b, 1f); }
		public Color color { get; }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class TrackClipTypeAttribute : Attribute
	{
		public TrackClipTypeAttribute(Type clipClass) { inspectedType = clipClass; }
		public readonly Type inspectedType;
	}

	public class TimelineClip
	{
		public double start { get; set; }
		public double duration { get; set; } = 5d;
		public double end { get { return start + duration; } }
		public Object asset { get; set; }
		public string displayName { get; set; }
	}

	public abstract class TrackAsset : PlayableAsset
	{
		readonly List<TimelineClip> m_clips = new List<TimelineClip>();
		public IEnumerable<TimelineClip> GetClips() { return m_clips; }
		/// A clip holding a new asset of that type, placed after the track's last clip.
		public TimelineClip CreateClip<T>() where T : ScriptableObject, IPlayableAsset
		{
			var asset = ScriptableObject.CreateInstance<T>();
			var clip = new TimelineClip { asset = asset, displayName = typeof(T).Name, start = m_clips.Count == 0 ? 0d : m_clips.Max(c => c.end) };
			if (asset.duration > 0d) clip.duration = asset.duration;
			m_clips.Add(clip);
			return clip;
		}
		public override Playable CreatePlayable(PlayableGraph graph, GameObject go) { return Playable.Null; }
		public override double duration { get { return m_clips.Count == 0 ? 0d : m_clips.Max(c => c.end); } }
	}

	public class TimelineAsset : PlayableAsset
	{
		readonly List<TrackAsset> m_tracks = new List<TrackAsset>();
		public T CreateTrack<T>(string name) where T : TrackAsset, new()
		{
			var t = ScriptableObject.CreateInstance<T>();
			t.name = name;
			m_tracks.Add(t);
			return t;
		}
		public IEnumerable<TrackAsset> GetOutputTracks() { return m_tracks; }
		public override Playable CreatePlayable(PlayableGraph graph, GameObject go) { return Playable.Null; }
		public override double duration { get { return m_tracks.Count == 0 ? 0d : m_tracks.Max(t => t.duration); } }
	}
}
