// Stand-in for UnityEngine's assets and media components: AudioClip, AudioSource, Sprite, Texture,
// Material, Shader, renderers and Animator. No art and no sound: clips are silent placeholders that
// last their length, and the Animator records what it is told to play.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class AudioClip : Object
	{
		int m_samples, m_channels, m_frequency;
		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
		{
			return new AudioClip { name = name, m_samples = lengthSamples, m_channels = channels, m_frequency = frequency };
		}
		public float length { get { return m_frequency == 0 ? 0f : m_samples / (float)m_frequency; } }
		public int samples { get { return m_samples; } }
		public int channels { get { return m_channels; } }
		public int frequency { get { return m_frequency; } }
	}

	public static class AudioListener
	{
		public static float volume { get; set; } = 1f;
		public static bool pause { get; set; }
	}

	public class AudioSource : Behaviour
	{
		float m_start = -1f, m_pausedAt = -1f;
		public AudioClip clip { get; set; }
		public float volume { get; set; } = 1f;
		public float pitch { get; set; } = 1f;
		public bool loop { get; set; }
		public bool mute { get; set; }
		public bool playOnAwake { get; set; } = true;
		public float spatialBlend { get; set; }
		public int priority { get; set; } = 128;
		public float time
		{
			get { return m_start < 0f ? 0f : (m_pausedAt >= 0f ? m_pausedAt : Time.unscaledTime) - m_start; }
			set { m_start = (m_pausedAt >= 0f ? m_pausedAt : Time.unscaledTime) - value; }
		}
		public bool isPlaying
		{
			get
			{
				if (m_start < 0f || m_pausedAt >= 0f || clip == null || !isActiveAndEnabled) return false;
				return loop || Time.unscaledTime - m_start < clip.length / Mathf.Max(0.01f, Mathf.Abs(pitch));
			}
		}
		public void Play() { m_start = Time.unscaledTime; m_pausedAt = -1f; }
		public void PlayDelayed(float delay) { m_start = Time.unscaledTime + delay; m_pausedAt = -1f; }
		public void Stop() { m_start = -1f; m_pausedAt = -1f; }
		public void Pause() { if (m_start >= 0f) m_pausedAt = Time.unscaledTime; }
		public void UnPause() { if (m_pausedAt >= 0f) { m_start += Time.unscaledTime - m_pausedAt; m_pausedAt = -1f; } }
		public void PlayOneShot(AudioClip clip, float volumeScale = 1f) { }
		void Awake() { if (playOnAwake && clip != null) Play(); }
	}

	public class Texture : Object
	{
		public virtual int width { get; set; }
		public virtual int height { get; set; }
		public FilterMode filterMode { get; set; }
		public TextureWrapMode wrapMode { get; set; }
	}
	public enum FilterMode { Point = 0, Bilinear = 1, Trilinear = 2 }
	public enum TextureWrapMode { Repeat = 0, Clamp = 1 }
	public enum TextureFormat { Alpha8 = 1, RGB24 = 3, RGBA32 = 4, ARGB32 = 5 }

	public partial class Texture2D : Texture
	{
		Color[] m_pixels;
		public Texture2D(int width, int height) { this.width = width; this.height = height; m_pixels = new Color[width * height]; }
		public Texture2D(int width, int height, TextureFormat format, bool mipChain) : this(width, height) { }
		public Color GetPixel(int x, int y) { return m_pixels[Mathf.Clamp(y, 0, height - 1) * width + Mathf.Clamp(x, 0, width - 1)]; }
		public void SetPixel(int x, int y, Color c) { if (x >= 0 && y >= 0 && x < width && y < height) m_pixels[y * width + x] = c; }
		public Color[] GetPixels() { return (Color[])m_pixels.Clone(); }
		public void SetPixels(Color[] colors) { m_pixels = (Color[])colors.Clone(); }
		public void Apply() { }
		public static Texture2D whiteTexture { get { var t = new Texture2D(1, 1); t.SetPixel(0, 0, Color.white); return t; } }
	}

	public partial class RenderTexture : Texture
	{
		public RenderTexture(int width, int height, int depth) { this.width = width; this.height = height; }
		public static RenderTexture active { get; set; }
	}

	public class Sprite : Object
	{
		public Texture2D texture { get; private set; }
		public Rect rect { get; private set; }
		public Vector2 pivot { get; private set; }
		public float pixelsPerUnit { get; private set; } = 100f;
		public Bounds bounds { get { return new Bounds(Vector3.zero, new Vector3(rect.width / pixelsPerUnit, rect.height / pixelsPerUnit, 0f)); } }
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit = 100f)
		{
			return new Sprite { texture = texture, rect = rect, pivot = pivot, pixelsPerUnit = pixelsPerUnit };
		}
	}

	public class Shader : Object
	{
		public static Shader Find(string name) { return new Shader { name = name }; }
		public static int PropertyToID(string name) { return name.GetHashCode(); }
	}

	public partial class Material : Object
	{
		readonly Dictionary<string, object> m_props = new Dictionary<string, object>();
		public Material(Shader shader) { this.shader = shader; }
		public Material(Material source) { shader = source.shader; m_props = new Dictionary<string, object>(source.m_props); }
		public Shader shader { get; set; }
		public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
		public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
		public int renderQueue { get; set; }
		public void SetColor(string name, Color value) { m_props[name] = value; }
		public Color GetColor(string name) { return m_props.TryGetValue(name, out var v) && v is Color c ? c : Color.white; }
		public void SetFloat(string name, float value) { m_props[name] = value; }
		public float GetFloat(string name) { return m_props.TryGetValue(name, out var v) && v is float f ? f : 0f; }
		public void SetInt(string name, int value) { m_props[name] = value; }
		public void SetTexture(string name, Texture value) { m_props[name] = value; }
		public Texture GetTexture(string name) { return m_props.TryGetValue(name, out var v) ? v as Texture : null; }
		public bool HasProperty(string name) { return true; }
		public bool SetPass(int pass) { return true; }
	}

	public partial class Renderer : Component
	{
		Material m_material;
		public bool enabled { get; set; } = true;
		public Material material { get { return m_material ?? (m_material = new Material((Shader)null)); } set { m_material = value; } }
		public Material sharedMaterial { get { return material; } set { material = value; } }
		public Material[] materials { get { return new[] { material }; } set { if (value != null && value.Length > 0) material = value[0]; } }
		public Material[] sharedMaterials { get { return materials; } set { materials = value; } }
		public int sortingOrder { get; set; }
		public string sortingLayerName { get; set; } = "Default";
		public int sortingLayerID { get; set; }
		public bool isVisible { get { return enabled && gameObject.activeInHierarchy; } }
		public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.Scale(Vector3.one, transform.lossyScale)); } }
	}

	public enum SpriteDrawMode { Simple = 0, Sliced = 1, Tiled = 2 }
	public partial class SpriteRenderer : Renderer
	{
		public Sprite sprite { get; set; }
		public Color color { get; set; } = Color.white;
		public bool flipX { get; set; }
		public bool flipY { get; set; }
		public Vector2 size { get; set; } = Vector2.one;
		public SpriteDrawMode drawMode { get; set; }
		public override Bounds bounds
		{
			get
			{
				Vector3 s = sprite != null ? sprite.bounds.size : Vector3.one;
				return new Bounds(transform.position, Vector3.Scale(s, transform.lossyScale));
			}
		}
	}
	public class MeshRenderer : Renderer { }

	public struct AnimatorStateInfo
	{
		internal string m_name;
		internal float m_start, m_length;
		public bool IsName(string name) { return m_name != null && (m_name == name || m_name.EndsWith("." + name) || name.EndsWith("." + m_name)); }
		public float normalizedTime { get { return m_length <= 0f ? 0f : (Time.time - m_start) / m_length; } }
		public float length { get { return m_length; } }
		public int shortNameHash { get { return m_name == null ? 0 : Animator.StringToHash(m_name); } }
		public int fullPathHash { get { return shortNameHash; } }
	}

	public class RuntimeAnimatorController : Object { }

	public partial class Animator : Behaviour
	{
		readonly Dictionary<string, object> m_params = new Dictionary<string, object>();
		/// Every Play, trigger and parameter change, in order ("Play X", "SetBool X True" ...).
		public readonly List<string> History = new List<string>();
		string m_state;
		float m_stateStart;
		public float speed { get; set; } = 1f;
		public RuntimeAnimatorController runtimeAnimatorController { get; set; }
		public bool applyRootMotion { get; set; }
		public static int StringToHash(string name) { return name.GetHashCode(); }
		/// The state the animator is in: the last one played or triggered.
		public string State { get { return m_state; } }

		void Record(string entry) { History.Add(entry); }
		void Enter(string state) { m_state = state; m_stateStart = Time.time; }

		public void Play(string stateName, int layer = -1, float normalizedTime = 0f) { Record("Play " + stateName); Enter(stateName); }
		public void Play(int stateNameHash, int layer = -1, float normalizedTime = 0f) { Record("Play #" + stateNameHash); }
		public void CrossFade(string stateName, float duration, int layer = -1) { Play(stateName, layer); }
		public void SetTrigger(string name) { Record("SetTrigger " + name); m_params[name] = true; Enter(name); }
		public void ResetTrigger(string name) { Record("ResetTrigger " + name); m_params[name] = false; }
		public void SetBool(string name, bool value) { Record("SetBool " + name + " " + value); m_params[name] = value; }
		public bool GetBool(string name) { return m_params.TryGetValue(name, out var v) && v is bool b && b; }
		public void SetInteger(string name, int value) { Record("SetInteger " + name + " " + value); m_params[name] = value; }
		public int GetInteger(string name) { return m_params.TryGetValue(name, out var v) && v is int i ? i : 0; }
		public void SetFloat(string name, float value) { Record("SetFloat " + name + " " + value); m_params[name] = value; }
		public float GetFloat(string name) { return m_params.TryGetValue(name, out var v) && v is float f ? f : 0f; }
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo { m_name = m_state, m_start = m_stateStart, m_length = 1f }; }
		public void Rebind() { }
		public void Update(float deltaTime) { }
	}
}
