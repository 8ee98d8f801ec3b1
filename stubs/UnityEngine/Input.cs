// Stand-in for UnityEngine.Input, Camera, the 2D/3D colliders with their ray tests, GUI, and the
// Engine's input control (tap, drag, key, gui) that the host and the tests use.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.EventSystems;

namespace UnityEngine
{
	public enum KeyCode { None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32, Alpha0 = 48, Alpha1 = 49, Alpha2 = 50, Alpha3 = 51, A = 97, B = 98, C = 99, D = 100, E = 101, F = 102, G = 103, H = 104, I = 105, J = 106, K = 107, L = 108, M = 109, N = 110, O = 111, P = 112, Q = 113, R = 114, S = 115, T = 116, U = 117, V = 118, W = 119, X = 120, Y = 121, Z = 122, UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276, Mouse0 = 323 }
	public enum TouchPhase { Began = 0, Moved = 1, Stationary = 2, Ended = 3, Canceled = 4 }

	public struct Touch
	{
		public int fingerId { get; set; }
		public Vector2 position { get; set; }
		public Vector2 deltaPosition { get; set; }
		public TouchPhase phase { get; set; }
		public int tapCount { get; set; }
	}

	public static class Input
	{
		internal static Vector3 s_mouse, s_prevMouse;
		internal static bool s_held, s_down, s_up;
		internal static readonly HashSet<KeyCode> s_keys = new HashSet<KeyCode>(), s_keysDown = new HashSet<KeyCode>(), s_keysUp = new HashSet<KeyCode>();

		public static Vector3 mousePosition { get { return s_mouse; } }
		public static bool multiTouchEnabled { get; set; }
		public static bool GetMouseButton(int button) { return button == 0 && s_held; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && s_down; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && s_up; }
		public static bool GetKey(KeyCode key) { return s_keys.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return s_keysDown.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return s_keysUp.Contains(key); }
		public static bool anyKeyDown { get { return s_keysDown.Count > 0 || s_down; } }
		public static bool anyKey { get { return s_keys.Count > 0 || s_held; } }
		public static int touchCount { get { return s_held || s_up ? 1 : 0; } }
		public static Touch GetTouch(int index)
		{
			if (index != 0 || touchCount == 0) throw new ArgumentException("Index out of bounds.");
			var phase = s_down ? TouchPhase.Began : s_up ? TouchPhase.Ended : s_mouse != s_prevMouse ? TouchPhase.Moved : TouchPhase.Stationary;
			return new Touch { fingerId = 0, position = s_mouse, deltaPosition = s_mouse - s_prevMouse, phase = phase, tapCount = 1 };
		}
		public static Touch[] touches { get { return touchCount == 0 ? new Touch[0] : new[] { GetTouch(0) }; } }
		public static float GetAxis(string axisName) { return 0f; }

		internal static void BeginFrame() { Engine.ApplyInput(); }
		internal static void EndFrame()
		{
			s_down = s_up = false;
			s_prevMouse = s_mouse;
			s_keysDown.Clear();
			s_keysUp.Clear();
			if (GUI.s_tapped != null) Engine.WriteLog("No GUI button labelled '" + GUI.s_tapped + "'");
			GUI.s_tapped = null;
		}
	}

	public static partial class Engine
	{
		static readonly Queue<Action> s_inputQueue = new Queue<Action>();
		static GameObject s_uiPress, s_uiDrag;
		static bool s_uiOver, s_dragged;
		static PointerEventData s_pointer;
		internal static bool PointerOverUI { get { return s_uiOver; } }

		internal static void ApplyInput()
		{
			if (s_inputQueue.Count > 0) s_inputQueue.Dequeue()();
		}

		/// The screen point a tap on this object uses: a UI object's centre, or its collider's centre through the main camera.
		public static Vector3 ScreenPointOf(GameObject go)
		{
			if (go.transform is RectTransform rt) return rt.ScreenCenter();
			Vector3 world = go.transform.position;
			var c2 = go.GetComponent<Collider2D>();
			var c3 = go.GetComponent<Collider>();
			if (c2 != null) world = c2.bounds.center;
			else if (c3 != null) world = c3.bounds.center;
			var cam = Camera.main;
			return cam != null ? cam.WorldToScreenPoint(world) : world;
		}

		/// The active object of that name; where several share it, one with an enabled collider, as a touch would hit.
		static GameObject FindTouchable(string name)
		{
			return FindAll(name).Where(g => g.activeInHierarchy).OrderBy(g => g.GetComponents<Collider2D>().Any(c => c.enabled) || g.GetComponents<Collider>().Any(c => c.enabled) ? 0 : 1).FirstOrDefault();
		}

		static bool IsUI(GameObject go) { return go != null && go.transform is RectTransform; }

		static void Queue(Action a) { s_inputQueue.Enqueue(a); }

		/// Presses the pointer on an object for one frame and releases it on the next (two frames).
		public static bool Tap(string name)
		{
			var go = FindTouchable(name);
			if (go == null) { WriteLog("No object named '" + name + "'"); return false; }
			Tap(go);
			return true;
		}
		public static void Tap(GameObject go)
		{
			var pos = ScreenPointOf(go);
			Queue(() => PointerDown(pos, IsUI(go) ? go : null));
			Step();
			Queue(() => PointerUp(pos, IsUI(go) ? go : null));
			Step();
		}

		/// Presses on one object, moves the pointer to another over several frames and releases it there.
		public static bool Drag(string name, string target)
		{
			var go = FindTouchable(name);
			var to = FindTouchable(target);
			if (go == null || to == null) { WriteLog("No object named '" + (go == null ? name : target) + "'"); return false; }
			Drag(go, to);
			return true;
		}
		public static void Drag(GameObject go, GameObject target) { DragTo(go, ScreenPointOf(target), IsUI(target) ? target : null); }
		public static void DragTo(GameObject go, Vector3 to, GameObject uiTarget = null)
		{
			var from = ScreenPointOf(go);
			Queue(() => PointerDown(from, IsUI(go) ? go : null));
			Step();
			const int steps = 10;
			for (int i = 1; i <= steps; i++)
			{
				var p = Vector3.Lerp(from, to, i / (float)steps);
				Queue(() => PointerMove(p));
				Step();
			}
			Queue(() => PointerUp(to, uiTarget));
			Step();
		}

		/// Drags the pointer along screen points (a swipe or a wipe), pressed at the first and released at the last.
		public static void Swipe(params Vector3[] points)
		{
			Queue(() => PointerDown(points[0], null));
			Step();
			for (int i = 1; i < points.Length; i++) { var p = points[i]; Queue(() => PointerMove(p)); Step(); }
			Queue(() => PointerUp(points[points.Length - 1], null));
			Step();
		}

		/// Presses a key for one frame and releases it on the next.
		public static void Key(KeyCode key)
		{
			Queue(() => { Input.s_keys.Add(key); Input.s_keysDown.Add(key); });
			Step();
			Queue(() => { Input.s_keys.Remove(key); Input.s_keysUp.Add(key); });
			Step();
		}

		/// Taps an OnGUI button by its label, or the label's first line, for one frame.
		public static void Gui(string label)
		{
			Queue(() => GUI.s_tapped = label);
			Step();
		}

		static PointerEventData NewPointer(Vector3 pos)
		{
			return new PointerEventData(EventSystem.current) { position = pos, pressPosition = pos };
		}

		static void PointerDown(Vector3 pos, GameObject ui)
		{
			Input.s_mouse = pos; Input.s_prevMouse = pos;
			Input.s_held = true; Input.s_down = true;
			s_uiOver = ui != null;
			s_dragged = false;
			s_uiPress = ui;
			s_uiDrag = null;
			LastUITarget = ui;
			if (ui == null) return;
			s_pointer = NewPointer(pos);
			s_pointer.pointerEnter = ui;
			var h = ExecuteEvents.GetEventHandler<IPointerDownHandler>(ui);
			s_pointer.pointerPress = h ?? ExecuteEvents.GetEventHandler<IPointerClickHandler>(ui);
			s_pointer.rawPointerPress = ui;
			if (h != null) ExecuteEvents.Execute<IPointerDownHandler>(h, s_pointer, (x, e) => x.OnPointerDown((PointerEventData)e));
		}

		static void PointerMove(Vector3 pos)
		{
			var delta = pos - Input.s_mouse;
			Input.s_mouse = pos;
			s_dragged = true;
			if (s_uiPress == null) return;
			s_pointer.position = pos;
			s_pointer.delta = delta;
			if (s_uiDrag == null)
			{
				s_uiDrag = ExecuteEvents.GetEventHandler<IDragHandler>(s_uiPress) ?? ExecuteEvents.GetEventHandler<IBeginDragHandler>(s_uiPress);
				if (s_uiDrag == null) return;
				s_pointer.pointerDrag = s_uiDrag;
				s_pointer.dragging = true;
				ExecuteEvents.Execute<IBeginDragHandler>(s_uiDrag, s_pointer, (x, e) => x.OnBeginDrag((PointerEventData)e));
			}
			ExecuteEvents.Execute<IDragHandler>(s_uiDrag, s_pointer, (x, e) => x.OnDrag((PointerEventData)e));
		}

		static void PointerUp(Vector3 pos, GameObject ui)
		{
			Input.s_mouse = pos;
			Input.s_held = false; Input.s_up = true;
			if (s_uiPress != null)
			{
				s_pointer.position = pos;
				var press = s_uiPress;
				var up = ExecuteEvents.GetEventHandler<IPointerUpHandler>(press);
				if (up != null) ExecuteEvents.Execute<IPointerUpHandler>(up, s_pointer, (x, e) => x.OnPointerUp((PointerEventData)e));
				if (s_uiDrag != null)
				{
					if (ui != null)
					{
						var drop = ExecuteEvents.GetEventHandler<IDropHandler>(ui);
						if (drop != null) ExecuteEvents.Execute<IDropHandler>(drop, s_pointer, (x, e) => x.OnDrop((PointerEventData)e));
					}
					ExecuteEvents.Execute<IEndDragHandler>(s_uiDrag, s_pointer, (x, e) => x.OnEndDrag((PointerEventData)e));
				}
				else if (!s_dragged || ui == press)
				{
					var click = ExecuteEvents.GetEventHandler<IPointerClickHandler>(press);
					if (click != null) ExecuteEvents.Execute<IPointerClickHandler>(click, s_pointer, (x, e) => x.OnPointerClick((PointerEventData)e));
				}
			}
			s_uiPress = null;
			s_uiDrag = null;
		}
	}

	public static class GUI
	{
		internal static string s_tapped;
		public static Color color { get; set; } = Color.white;
		public static int depth { get; set; }
		public static bool Button(Rect position, string text)
		{
			if (s_tapped != null && text != null && (s_tapped == text || s_tapped == text.Split('\n')[0])) { s_tapped = null; return true; }
			return false;
		}
		public static void Label(Rect position, string text) { }
		public static void Box(Rect position, string text) { }
	}

	public enum CameraClearFlags { Skybox = 1, Color = 2, SolidColor = 2, Depth = 3, Nothing = 4 }

	public partial class Camera : Behaviour
	{
		public bool orthographic { get; set; } = true;
		public float orthographicSize { get; set; } = 5f;
		public float fieldOfView { get; set; } = 60f;
		public float nearClipPlane { get; set; } = 0.3f;
		public float farClipPlane { get; set; } = 1000f;
		public float depth { get; set; }
		public int cullingMask { get; set; } = -1;
		public Color backgroundColor { get; set; }
		public CameraClearFlags clearFlags { get; set; }
		public float aspect { get { return Screen.width / (float)Screen.height; } }
		public int pixelWidth { get { return Screen.width; } }
		public int pixelHeight { get { return Screen.height; } }
		public RenderTexture targetTexture { get; set; }

		public static Camera main
		{
			get
			{
				return Object.FindObjectsOfType<Camera>().Where(c => c.CompareTag("MainCamera")).OrderBy(c => c.depth).FirstOrDefault();
			}
		}
		public static Camera[] allCameras { get { return Object.FindObjectsOfType<Camera>(); } }

		float UnitsPerPixel { get { return 2f * orthographicSize / Screen.height; } }

		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (p - transform.position);
			return new Vector3(local.x / UnitsPerPixel + Screen.width / 2f, local.y / UnitsPerPixel + Screen.height / 2f, local.z);
		}
		public Vector3 ScreenToWorldPoint(Vector3 s)
		{
			Vector3 local = new Vector3((s.x - Screen.width / 2f) * UnitsPerPixel, (s.y - Screen.height / 2f) * UnitsPerPixel, s.z);
			return transform.position + transform.rotation * local;
		}
		public Vector3 WorldToViewportPoint(Vector3 p) { var s = WorldToScreenPoint(p); return new Vector3(s.x / Screen.width, s.y / Screen.height, s.z); }
		public Vector3 ViewportToWorldPoint(Vector3 v) { return ScreenToWorldPoint(new Vector3(v.x * Screen.width, v.y * Screen.height, v.z)); }
		public Vector3 ScreenToViewportPoint(Vector3 s) { return new Vector3(s.x / Screen.width, s.y / Screen.height, s.z); }
		public Vector3 ViewportToScreenPoint(Vector3 v) { return new Vector3(v.x * Screen.width, v.y * Screen.height, v.z); }
		public Ray ScreenPointToRay(Vector3 s)
		{
			var origin = ScreenToWorldPoint(new Vector3(s.x, s.y, 0f));
			return new Ray(origin, transform.forward);
		}
		public void Render() { }
	}

	public partial class Collider2D : Behaviour
	{
		public Vector2 offset { get; set; }
		public bool isTrigger { get; set; }
		public Rigidbody2D attachedRigidbody { get { return GetComponentInParent<Rigidbody2D>(); } }
		internal virtual Vector2 LocalSize { get { return Vector2.zero; } }
		public Bounds bounds
		{
			get
			{
				Vector3 s = transform.lossyScale;
				Vector2 size = LocalSize;
				Vector3 c = transform.TransformPoint(new Vector3(offset.x, offset.y, 0f));
				return new Bounds(c, new Vector3(Mathf.Abs(size.x * s.x), Mathf.Abs(size.y * s.y), 0f));
			}
		}
		public bool OverlapPoint(Vector2 point)
		{
			var b = bounds;
			return point.x >= b.min.x && point.x <= b.max.x && point.y >= b.min.y && point.y <= b.max.y;
		}
	}
	public class BoxCollider2D : Collider2D
	{
		public Vector2 size { get; set; } = Vector2.one;
		internal override Vector2 LocalSize { get { return size; } }
	}
	public class CircleCollider2D : Collider2D
	{
		public float radius { get; set; } = 0.5f;
		internal override Vector2 LocalSize { get { return new Vector2(radius * 2f, radius * 2f); } }
	}
	public class PolygonCollider2D : Collider2D
	{
		Vector2[] m_points = { new Vector2(-0.5f, -0.5f), new Vector2(0.5f, -0.5f), new Vector2(0.5f, 0.5f), new Vector2(-0.5f, 0.5f) };
		public Vector2[] points { get { return m_points; } set { m_points = value; } }
		public int pathCount { get { return 1; } set { } }
		public Vector2[] GetPath(int index) { return m_points; }
		public void SetPath(int index, Vector2[] points) { m_points = points; }
		internal override Vector2 LocalSize
		{
			get
			{
				if (m_points.Length == 0) return Vector2.zero;
				float w = m_points.Max(p => Mathf.Abs(p.x)) * 2f, h = m_points.Max(p => Mathf.Abs(p.y)) * 2f;
				return new Vector2(w, h);
			}
		}
	}

	public struct RaycastHit2D
	{
		public Collider2D collider { get; set; }
		public Vector2 point { get; set; }
		public float distance { get; set; }
		public Transform transform { get { return collider != null ? collider.transform : null; } }
		public Rigidbody2D rigidbody { get { return collider != null ? collider.attachedRigidbody : null; } }
		public static implicit operator bool(RaycastHit2D hit) { return hit.collider != null; }
	}

	public static class Physics2D
	{
		/// Hits the top collider (nearest the camera) under the point; a zero direction tests the point alone.
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance = Mathf.Infinity, int layerMask = -1)
		{
			if (direction == Vector2.zero)
			{
				var hit = Object.FindObjectsOfType<Collider2D>().Where(c => c.OverlapPoint(origin)).OrderBy(c => c.transform.position.z).FirstOrDefault();
				return new RaycastHit2D { collider = hit, point = origin };
			}
			Vector2 dir = direction.normalized;
			RaycastHit2D best = default(RaycastHit2D);
			foreach (var c in Object.FindObjectsOfType<Collider2D>())
			{
				var b = c.bounds;
				if (!RayBox(new Vector3(origin.x, origin.y, b.center.z), new Vector3(dir.x, dir.y, 0f), b, out float t) || t > distance) continue;
				if (best.collider == null || t < best.distance) best = new RaycastHit2D { collider = c, distance = t, point = origin + dir * t };
			}
			return best;
		}
		public static Collider2D OverlapPoint(Vector2 point, int layerMask = -1) { return Raycast(point, Vector2.zero).collider; }
		public static Collider2D[] OverlapPointAll(Vector2 point, int layerMask = -1) { return Object.FindObjectsOfType<Collider2D>().Where(c => c.OverlapPoint(point)).ToArray(); }

		internal static bool RayBox(Vector3 o, Vector3 d, Bounds b, out float t)
		{
			float tmin = 0f, tmax = float.MaxValue;
			for (int i = 0; i < 3; i++)
			{
				float oi = o[i], di = d[i], mn = b.min[i], mx = b.max[i];
				if (Mathf.Abs(di) < 1e-8f) { if (oi < mn || oi > mx) { t = 0; return false; } continue; }
				float t1 = (mn - oi) / di, t2 = (mx - oi) / di;
				if (t1 > t2) { var x = t1; t1 = t2; t2 = x; }
				tmin = Mathf.Max(tmin, t1); tmax = Mathf.Min(tmax, t2);
				if (tmin > tmax) { t = 0; return false; }
			}
			t = tmin;
			return true;
		}
	}

	public partial class Collider : Behaviour
	{
		public bool isTrigger { get; set; }
		internal virtual Vector3 LocalSize { get { return Vector3.zero; } }
		internal virtual Vector3 LocalCenter { get { return Vector3.zero; } }
		public Bounds bounds
		{
			get
			{
				Vector3 s = transform.lossyScale, size = LocalSize;
				return new Bounds(transform.TransformPoint(LocalCenter), new Vector3(Mathf.Abs(size.x * s.x), Mathf.Abs(size.y * s.y), Mathf.Abs(size.z * s.z)));
			}
		}
	}
	public class BoxCollider : Collider
	{
		public Vector3 center { get; set; }
		public Vector3 size { get; set; } = Vector3.one;
		internal override Vector3 LocalSize { get { return size; } }
		internal override Vector3 LocalCenter { get { return center; } }
	}
	public class SphereCollider : Collider
	{
		public Vector3 center { get; set; }
		public float radius { get; set; } = 0.5f;
		internal override Vector3 LocalSize { get { return Vector3.one * radius * 2f; } }
		internal override Vector3 LocalCenter { get { return center; } }
	}

	public struct RaycastHit
	{
		public Collider collider { get; set; }
		public Vector3 point { get; set; }
		public float distance { get; set; }
		public Transform transform { get { return collider != null ? collider.transform : null; } }
	}

	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity, int layerMask = -1)
		{
			hitInfo = default(RaycastHit);
			foreach (var c in Object.FindObjectsOfType<Collider>())
			{
				if (!Physics2D.RayBox(ray.origin, ray.direction, c.bounds, out float t) || t > maxDistance) continue;
				if (hitInfo.collider == null || t < hitInfo.distance) hitInfo = new RaycastHit { collider = c, distance = t, point = ray.origin + ray.direction * t };
			}
			return hitInfo.collider != null;
		}
		public static bool Raycast(Ray ray, float maxDistance = Mathf.Infinity) { return Raycast(ray, out _, maxDistance); }
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity) { return Raycast(new Ray(origin, direction), out hitInfo, maxDistance); }
	}

	public enum RigidbodyType2D { Dynamic = 0, Kinematic = 1, Static = 2 }
	public class Rigidbody2D : Component
	{
		public Vector2 velocity { get; set; }
		public float angularVelocity { get; set; }
		public bool isKinematic { get; set; }
		public bool useAutoMass { get; set; }
		public float mass { get; set; } = 1f;
		public float gravityScale { get; set; } = 1f;
		public bool simulated { get; set; } = true;
		public RigidbodyType2D bodyType { get; set; }
	}
}
