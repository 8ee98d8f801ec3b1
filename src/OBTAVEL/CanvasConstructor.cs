using System;
using UnityEngine;
using UnityEngine.UI;

namespace OBTAVEL
{
	/// <summary>
	/// Builds a window of uGUI objects at run time: its canvas, and in the window texts, buttons, toggles, an input field,
	/// rows and columns, and a view for tall content. The texts it adds also write what they show to the log.
	/// </summary>
	public class CanvasConstructor
	{
		protected GameObject baseObject;
		protected RectTransform baseTran;

		/// <summary>
		/// The window: an object of that name filling the parent.
		/// </summary>
		public CanvasConstructor(string name, RectTransform parent)
		{
			baseObject = NewObject(name, parent, out baseTran);
			Stretch(baseTran);
		}

		public static Canvas CreateCanvas(string name, RenderMode render_mode, out RectTransform canvas_tran)
		{
			GameObject go = new GameObject(name, typeof(RectTransform));
			canvas_tran = (RectTransform)go.transform;
			Canvas canvas = go.AddComponent<Canvas>();
			canvas.renderMode = render_mode;
			go.AddComponent<CanvasScaler>();
			go.AddComponent<GraphicRaycaster>();
			return canvas;
		}

		public InputField AddInputField(RectTransform parent)
		{
			RectTransform tran;
			GameObject go = NewObject("InputField", parent, out tran);
			go.AddComponent<Image>();
			return go.AddComponent<InputField>();
		}

		/// <summary>
		/// A button named after its label (a '/', which would make the name a path, becomes '-').
		/// </summary>
		public Button AddButton(RectTransform parent, string label, Action on_click)
		{
			RectTransform tran;
			GameObject go = NewObject(label.Replace('/', '-'), parent, out tran);
			go.AddComponent<Image>();
			Button button = go.AddComponent<Button>();
			AddLabel(tran, label);
			button.onClick.AddListener(on_click.Invoke);
			return button;
		}

		/// <summary>
		/// A view filling the parent and, in it, a content of that height at its top; returns the content.
		/// </summary>
		public RectTransform AddRectView(RectTransform parent, float height, out RectTransform view)
		{
			NewObject("View", parent, out view);
			Stretch(view);
			RectTransform content;
			NewObject("Content", view, out content);
			Place(content, new Vector4(0f, 1f, 1f, 1f), new Rect(0f, 0f, 0f, height), 0.5f, 1f);
			return content;
		}

		/// <summary>
		/// A text between the anchors; a height other than 0 makes it that tall.
		/// </summary>
		public Text AddText(RectTransform parent, Vector2 anchor_min, Vector2 anchor_max, int height = 0)
		{
			RectTransform tran;
			Text text = NewObject("Text", parent, out tran).AddComponent<ShownText>();
			tran.anchorMin = anchor_min;
			tran.anchorMax = anchor_max;
			tran.sizeDelta = new Vector2(0f, height);
			tran.anchoredPosition = Vector2.zero;
			text.alignment = TextAnchor.MiddleCenter;
			return text;
		}

		/// <summary>
		/// A text placed by anchors (min x, min y, max x, max y), a rect (position and size) and a pivot.
		/// </summary>
		public Text AddText(RectTransform parent, Vector4 anchors, Rect rect, float pivot_x, float pivot_y)
		{
			RectTransform tran;
			Text text = NewObject("Text", parent, out tran).AddComponent<ShownText>();
			Place(tran, anchors, rect, pivot_x, pivot_y);
			text.alignment = TextAnchor.MiddleCenter;
			return text;
		}

		public RectTransform AddVertical(RectTransform parent)
		{
			RectTransform tran;
			NewObject("Vertical", parent, out tran).AddComponent<VerticalLayoutGroup>();
			return tran;
		}

		public RectTransform AddHorizontal(RectTransform parent)
		{
			RectTransform tran;
			NewObject("Horizontal", parent, out tran).AddComponent<HorizontalLayoutGroup>();
			return tran;
		}

		/// <summary>
		/// A toggle named after its label as a button is; on_change is called with the toggle and its new value.
		/// </summary>
		public ChangeToggle AddToggle(RectTransform parent, string label, bool is_on, Action<ChangeToggle, bool> on_change = null)
		{
			RectTransform tran;
			GameObject go = NewObject(label.Replace('/', '-'), parent, out tran);
			go.AddComponent<Image>();
			ChangeToggle toggle = go.AddComponent<ChangeToggle>();
			toggle.label = AddLabel(tran, label);
			toggle.isOn = is_on;
			if (on_change != null)
				toggle.onValueChanged.AddListener(value => on_change(toggle, value));
			return toggle;
		}

		/// <summary>
		/// An empty object placed by anchors (min x, min y, max x, max y), a rect (position and size) and a pivot.
		/// </summary>
		public GameObject AddObject(string name, RectTransform parent, out RectTransform tran, Vector4 anchors, Rect rect, float pivot_x, float pivot_y)
		{
			GameObject go = NewObject(name, parent, out tran);
			Place(tran, anchors, rect, pivot_x, pivot_y);
			return go;
		}

		static Text AddLabel(RectTransform parent, string label)
		{
			RectTransform tran;
			Text text = NewObject("Label", parent, out tran).AddComponent<Text>();
			Stretch(tran);
			text.text = label;
			text.alignment = TextAnchor.MiddleCenter;
			return text;
		}

		static GameObject NewObject(string name, RectTransform parent, out RectTransform tran)
		{
			GameObject go = new GameObject(name, typeof(RectTransform));
			tran = (RectTransform)go.transform;
			tran.SetParent(parent, false);
			return go;
		}

		static void Stretch(RectTransform tran)
		{
			tran.anchorMin = Vector2.zero;
			tran.anchorMax = Vector2.one;
			tran.sizeDelta = Vector2.zero;
			tran.anchoredPosition = Vector2.zero;
		}

		static void Place(RectTransform tran, Vector4 anchors, Rect rect, float pivot_x, float pivot_y)
		{
			tran.anchorMin = new Vector2(anchors.x, anchors.y);
			tran.anchorMax = new Vector2(anchors.z, anchors.w);
			tran.pivot = new Vector2(pivot_x, pivot_y);
			tran.sizeDelta = new Vector2(rect.width, rect.height);
			tran.anchoredPosition = new Vector2(rect.x, rect.y);
		}

		/// <summary>
		/// A text of a built window that writes each new thing it shows to the log, after its window's name.
		/// </summary>
		public class ShownText : Text
		{
			public override string text
			{
				get { return base.text; }
				set
				{
					if (value == base.text)
						return;
					base.text = value;
					if (!string.IsNullOrEmpty(value))
						Debug.Log(transform.root.name + ": " + value);
				}
			}
		}
	}
}
