// Stand-in for UnityEngine's UI layout core: RectTransform's layout members, Canvas, CanvasGroup, RenderMode, RectOffset, TextAnchor and Font.
using System.Collections.Generic;

namespace UnityEngine
{
	public partial class RectTransform
	{
		Vector2 m_anchorMin = new Vector2(0.5f, 0.5f), m_anchorMax = new Vector2(0.5f, 0.5f);
		Vector2 m_pivot = new Vector2(0.5f, 0.5f), m_sizeDelta = new Vector2(100f, 100f);

		public Vector2 anchorMin { get { return m_anchorMin; } set { Keep(() => m_anchorMin = value); } }
		public Vector2 anchorMax { get { return m_anchorMax; } set { Keep(() => m_anchorMax = value); } }
		public Vector2 pivot { get { return m_pivot; } set { Keep(() => m_pivot = value); } }
		public Vector2 sizeDelta { get { return m_sizeDelta; } set { Keep(() => m_sizeDelta = value); } }

		// The pivot's offset from the point the anchors give it in the parent; stored as localPosition x/y.
		public Vector2 anchoredPosition
		{
			get { Vector2 r = AnchorReference(); return new Vector2(m_localPosition.x - r.x, m_localPosition.y - r.y); }
			set { Vector2 r = AnchorReference(); localPosition = new Vector3(r.x + value.x, r.y + value.y, m_localPosition.z); }
		}

		public Rect rect
		{
			get { Vector2 s = Size(); return new Rect(-m_pivot.x * s.x, -m_pivot.y * s.y, s.x, s.y); }
		}

		bool IsRootCanvas()
		{
			var c = m_gameObject.GetComponent<Canvas>();
			return c != null && c.renderMode != RenderMode.WorldSpace && !(m_parent is RectTransform);
		}

		Vector2 Size()
		{
			if (IsRootCanvas()) return new Vector2(Screen.width, Screen.height);
			Vector2 p = m_parent is RectTransform pr ? pr.Size() : Vector2.zero;
			return new Vector2((m_anchorMax.x - m_anchorMin.x) * p.x + m_sizeDelta.x, (m_anchorMax.y - m_anchorMin.y) * p.y + m_sizeDelta.y);
		}

		// Where the anchors put the pivot in the parent's local space (the parent's rect, or a point for a plain parent).
		Vector2 AnchorReference()
		{
			if (!(m_parent is RectTransform pr) || IsRootCanvas()) return Vector2.zero;
			Rect p = pr.rect;
			float ax = m_anchorMin.x + (m_anchorMax.x - m_anchorMin.x) * m_pivot.x;
			float ay = m_anchorMin.y + (m_anchorMax.y - m_anchorMin.y) * m_pivot.y;
			return new Vector2(p.x + ax * p.width, p.y + ay * p.height);
		}

		// A layout change keeps this and every nested RectTransform at its anchoredPosition, as the UI does.
		void Keep(System.Action change)
		{
			var kept = new List<KeyValuePair<RectTransform, Vector2>>();
			Collect(this, kept);
			change();
			foreach (var kv in kept) kv.Key.anchoredPosition = kv.Value;
		}

		static void Collect(RectTransform t, List<KeyValuePair<RectTransform, Vector2>> list)
		{
			list.Add(new KeyValuePair<RectTransform, Vector2>(t, t.anchoredPosition));
			foreach (var c in t.m_children) if (c is RectTransform rc) Collect(rc, list);
		}
	}

	public enum RenderMode { ScreenSpaceOverlay = 0, ScreenSpaceCamera = 1, WorldSpace = 2 }

	public enum TextAnchor { UpperLeft = 0, UpperCenter = 1, UpperRight = 2, MiddleLeft = 3, MiddleCenter = 4, MiddleRight = 5, LowerLeft = 6, LowerCenter = 7, LowerRight = 8 }

	[RequireComponent(typeof(RectTransform))]
	public sealed class Canvas : Behaviour
	{
		public RenderMode renderMode { get; set; }
		public int sortingOrder { get; set; }
		public string sortingLayerName { get; set; } = "Default";
		public bool overrideSorting { get; set; }
	}

	public sealed class CanvasGroup : Behaviour
	{
		float m_alpha = 1f;
		public float alpha { get { return m_alpha; } set { m_alpha = Mathf.Clamp01(value); } }
		public bool interactable { get; set; } = true;
		public bool blocksRaycasts { get; set; } = true;
	}

	public class RectOffset
	{
		public int left { get; set; }
		public int right { get; set; }
		public int top { get; set; }
		public int bottom { get; set; }
		public RectOffset() { }
		public RectOffset(int left, int right, int top, int bottom) { this.left = left; this.right = right; this.top = top; this.bottom = bottom; }
	}

	public class Font : Object { }
}
