// Stand-in for UnityEngine.UI: graphics (Text, Image, RawImage), controls (Button, Toggle, InputField), layout groups,
// CanvasScaler and GraphicRaycaster; plus Engine.Type, the control by which the host and tests type into an InputField.
using System.Collections;
using System.Text;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	[RequireComponent(typeof(RectTransform))]
	public abstract class Graphic : UIBehaviour
	{
		internal float m_fadeAlpha = 1f;
		Coroutine m_fade;

		public virtual Color color { get; set; } = Color.white;
		public virtual bool raycastTarget { get; set; } = true;
		public RectTransform rectTransform { get { return transform as RectTransform; } }
		public Canvas canvas { get { return GetComponentInParent<Canvas>(); } }

		// Fades the rendered alpha (not color) to alpha over duration.
		public virtual void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale)
		{
			if (m_fade != null) StopCoroutine(m_fade);
			m_fade = null;
			if (duration <= 0f || !isActiveAndEnabled) { m_fadeAlpha = alpha; return; }
			m_fade = StartCoroutine(Fade(alpha, duration, ignoreTimeScale));
		}

		IEnumerator Fade(float to, float duration, bool ignoreTimeScale)
		{
			float from = m_fadeAlpha, t = 0f;
			while (t < duration)
			{
				yield return null;
				t += ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
				m_fadeAlpha = Mathf.Lerp(from, to, t / duration);
			}
			m_fade = null;
		}
	}

	public class Text : Graphic
	{
		string m_text = "";
		public virtual string text { get { return m_text; } set { m_text = value ?? ""; } }
		public Font font { get; set; }
		public int fontSize { get; set; } = 14;
		public TextAnchor alignment { get; set; } = TextAnchor.UpperLeft;
		public bool resizeTextForBestFit { get; set; }
		public int resizeTextMinSize { get; set; } = 10;
		public int resizeTextMaxSize { get; set; } = 40;
	}

	public class Image : Graphic
	{
		public enum Type { Simple = 0, Sliced = 1, Tiled = 2, Filled = 3 }
		public enum FillMethod { Horizontal = 0, Vertical = 1, Radial90 = 2, Radial180 = 3, Radial360 = 4 }

		Sprite m_overrideSprite;
		float m_fillAmount = 1f;

		public Sprite sprite { get; set; }
		public Sprite overrideSprite { get { return m_overrideSprite != null ? m_overrideSprite : sprite; } set { m_overrideSprite = value; } }
		public Type type { get; set; }
		public FillMethod fillMethod { get; set; } = FillMethod.Radial360;
		public float fillAmount { get { return m_fillAmount; } set { m_fillAmount = Mathf.Clamp01(value); } }
		public bool preserveAspect { get; set; }

		public void SetNativeSize()
		{
			var s = overrideSprite;
			if (s != null && rectTransform != null) rectTransform.sizeDelta = new Vector2(s.rect.width, s.rect.height);
		}
	}

	public class RawImage : Graphic { }

	[RequireComponent(typeof(RectTransform))]
	public class Selectable : UIBehaviour
	{
		public bool interactable { get; set; } = true;

		// Not interactable when turned off or under a CanvasGroup that is not interactable.
		public virtual bool IsInteractable()
		{
			if (!interactable) return false;
			for (var t = transform; t != null; t = t.parent)
				foreach (var g in t.GetComponents<CanvasGroup>())
					if (g.enabled && !g.interactable) return false;
			return true;
		}
	}

	public class Button : Selectable, IPointerClickHandler
	{
		public class ButtonClickedEvent : UnityEvent { }
		public ButtonClickedEvent onClick { get; set; } = new ButtonClickedEvent();

		public virtual void OnPointerClick(PointerEventData eventData)
		{
			if (eventData.button != PointerEventData.InputButton.Left || !IsActive() || !IsInteractable()) return;
			onClick.Invoke();
		}
	}

	public class Toggle : Selectable, IPointerClickHandler
	{
		public class ToggleEvent : UnityEvent<bool> { }
		public ToggleEvent onValueChanged = new ToggleEvent();
		bool m_isOn;

		public bool isOn
		{
			get { return m_isOn; }
			set { if (m_isOn == value) return; m_isOn = value; onValueChanged.Invoke(value); }
		}

		public virtual void OnPointerClick(PointerEventData eventData)
		{
			if (eventData.button != PointerEventData.InputButton.Left || !IsActive() || !IsInteractable()) return;
			isOn = !isOn;
		}
	}

	public class InputField : Selectable
	{
		public enum ContentType { Standard = 0, Autocorrected = 1, IntegerNumber = 2, DecimalNumber = 3, Alphanumeric = 4, Name = 5, EmailAddress = 6, Password = 7, Pin = 8, Custom = 9 }
		public enum CharacterValidation { None = 0, Integer = 1, Decimal = 2, Alphanumeric = 3, Name = 4, EmailAddress = 5 }
		public class SubmitEvent : UnityEvent<string> { }
		public class OnChangeEvent : UnityEvent<string> { }

		string m_text = "";
		ContentType m_contentType;

		public SubmitEvent onEndEdit { get; set; } = new SubmitEvent();
		public OnChangeEvent onValueChanged { get; set; } = new OnChangeEvent();
		public CharacterValidation characterValidation { get; set; }

		public string text
		{
			get { return m_text; }
			set { value = value ?? ""; if (m_text == value) return; m_text = value; onValueChanged.Invoke(value); }
		}

		// A content type brings its character validation with it.
		public ContentType contentType
		{
			get { return m_contentType; }
			set
			{
				m_contentType = value;
				switch (value)
				{
					case ContentType.Standard: case ContentType.Autocorrected: case ContentType.Password: characterValidation = CharacterValidation.None; break;
					case ContentType.IntegerNumber: case ContentType.Pin: characterValidation = CharacterValidation.Integer; break;
					case ContentType.DecimalNumber: characterValidation = CharacterValidation.Decimal; break;
					case ContentType.Alphanumeric: characterValidation = CharacterValidation.Alphanumeric; break;
					case ContentType.Name: characterValidation = CharacterValidation.Name; break;
					case ContentType.EmailAddress: characterValidation = CharacterValidation.EmailAddress; break;
				}
			}
		}

		// Keeps the characters the validation lets a player type, one at a time.
		internal string Validate(string input)
		{
			var sb = new StringBuilder();
			foreach (char c in input ?? "")
			{
				bool ok;
				switch (characterValidation)
				{
					case CharacterValidation.Integer: ok = char.IsDigit(c) || (c == '-' && sb.Length == 0); break;
					case CharacterValidation.Decimal: ok = char.IsDigit(c) || (c == '-' && sb.Length == 0) || (c == '.' && sb.ToString().IndexOf('.') < 0); break;
					case CharacterValidation.Alphanumeric: ok = char.IsLetterOrDigit(c); break;
					case CharacterValidation.Name: ok = char.IsLetter(c) || c == ' ' || c == '\''; break;
					case CharacterValidation.EmailAddress: ok = char.IsLetterOrDigit(c) || "@.-_+!#$%&'*/=?^`{|}~".IndexOf(c) >= 0 && (c != '@' || sb.ToString().IndexOf('@') < 0); break;
					default: ok = true; break;
				}
				if (ok) sb.Append(c);
			}
			return sb.ToString();
		}
	}

	[RequireComponent(typeof(RectTransform))]
	public abstract class LayoutGroup : UIBehaviour
	{
		public RectOffset padding { get; set; } = new RectOffset();
	}

	public abstract class HorizontalOrVerticalLayoutGroup : LayoutGroup
	{
		public float spacing { get; set; }
		public bool childForceExpandWidth { get; set; } = true;
		public bool childForceExpandHeight { get; set; } = true;
		public bool childControlWidth { get; set; } = true;
		public bool childControlHeight { get; set; } = true;
	}

	public class VerticalLayoutGroup : HorizontalOrVerticalLayoutGroup { }
	public class HorizontalLayoutGroup : HorizontalOrVerticalLayoutGroup { }

	[RequireComponent(typeof(Canvas))]
	public class CanvasScaler : UIBehaviour { }

	[RequireComponent(typeof(Canvas))]
	public class GraphicRaycaster : UIBehaviour { }
}

namespace UnityEngine
{
	public static partial class Engine
	{
		/// Types text into the active InputField of that name, as a player would (its validation applies), and ends the edit.
		public static bool Type(string objectName, string text)
		{
			UI.InputField field = null;
			foreach (var go in FindAll(objectName)) if (go.activeInHierarchy && (field = go.GetComponent<UI.InputField>()) != null) break;
			if (field == null) { WriteLog("No object named '" + objectName + "'"); return false; }
			if (!field.IsActive() || !field.IsInteractable()) { WriteLog("'" + objectName + "' is not interactable"); return false; }
			Queue(() => { field.text = field.Validate(text); field.onEndEdit.Invoke(field.text); });
			Step();
			return true;
		}
	}
}
