// Stand-in for UnityEngine.EventSystems: the pointer handler interfaces, event data, the EventSystem and
// ExecuteEvents. The Engine's input control sends the pointer events to the handlers.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.EventSystems
{
	public interface IEventSystemHandler { }
	public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
	public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }
	public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }
	public interface IPointerEnterHandler : IEventSystemHandler { void OnPointerEnter(PointerEventData eventData); }
	public interface IPointerExitHandler : IEventSystemHandler { void OnPointerExit(PointerEventData eventData); }
	public interface IBeginDragHandler : IEventSystemHandler { void OnBeginDrag(PointerEventData eventData); }
	public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData eventData); }
	public interface IEndDragHandler : IEventSystemHandler { void OnEndDrag(PointerEventData eventData); }
	public interface IDropHandler : IEventSystemHandler { void OnDrop(PointerEventData eventData); }

	public class UIBehaviour : MonoBehaviour
	{
		public virtual bool IsActive() { return isActiveAndEnabled; }
	}

	public class BaseEventData
	{
		public BaseEventData(EventSystem eventSystem) { }
		public bool used { get; private set; }
		public void Use() { used = true; }
	}

	public class PointerEventData : BaseEventData
	{
		public enum InputButton { Left = 0, Right = 1, Middle = 2 }
		public PointerEventData(EventSystem eventSystem) : base(eventSystem) { }
		public Vector2 position { get; set; }
		public Vector2 pressPosition { get; set; }
		public Vector2 delta { get; set; }
		public int pointerId { get; set; }
		public int clickCount { get; set; } = 1;
		public bool dragging { get; set; }
		public InputButton button { get; set; }
		public GameObject pointerEnter { get; set; }
		public GameObject pointerPress { get; set; }
		public GameObject rawPointerPress { get; set; }
		public GameObject pointerDrag { get; set; }
		public RaycastResult pointerCurrentRaycast { get { return new RaycastResult { gameObject = rawPointerPress }; } }
		public RaycastResult pointerPressRaycast { get { return pointerCurrentRaycast; } }
	}

	public struct RaycastResult
	{
		public GameObject gameObject { get; set; }
	}

	public class EventSystem : UIBehaviour
	{
		static EventSystem s_current;
		public static EventSystem current
		{
			get
			{
				if (s_current == null)
				{
					var go = new GameObject("EventSystem");
					DontDestroyOnLoad(go);
					s_current = go.AddComponent<EventSystem>();
				}
				return s_current;
			}
			set { s_current = value; }
		}
		public GameObject currentSelectedGameObject { get; private set; }
		public void SetSelectedGameObject(GameObject selected) { currentSelectedGameObject = selected; }
		public bool IsPointerOverGameObject() { return Engine.PointerOverUI; }
		public bool IsPointerOverGameObject(int pointerId) { return Engine.PointerOverUI; }
		/// The UI object under the pointer, if the pointer is on UI.
		public void RaycastAll(PointerEventData eventData, List<RaycastResult> raycastResults)
		{
			raycastResults.Clear();
			if (Engine.PointerOverUI) raycastResults.Add(new RaycastResult { gameObject = Engine.LastUITarget });
		}
		void OnEnable() { if (s_current == null) s_current = this; }
	}

	public static class ExecuteEvents
	{
		public delegate void EventFunction<T1>(T1 handler, BaseEventData eventData);

		static IEnumerable<T> Handlers<T>(GameObject go) where T : IEventSystemHandler
		{
			return go.GetComponents<Component>().Where(c => c is T && (!(c is Behaviour b) || b.isActiveAndEnabled)).Cast<T>();
		}

		public static bool CanHandle<T>(GameObject go) where T : IEventSystemHandler { return go != null && go.activeInHierarchy && Handlers<T>(go).Any(); }

		/// The object itself, or the nearest parent, that can handle the event.
		public static GameObject GetEventHandler<T>(GameObject root) where T : IEventSystemHandler
		{
			for (var t = root != null ? root.transform : null; t != null; t = t.parent)
				if (CanHandle<T>(t.gameObject)) return t.gameObject;
			return null;
		}

		public static bool Execute<T>(GameObject target, BaseEventData eventData, EventFunction<T> functor) where T : IEventSystemHandler
		{
			if (target == null) return false;
			var list = Handlers<T>(target).ToList();
			foreach (var h in list) Engine.Guard(() => functor(h, eventData));
			return list.Count > 0;
		}

		public static GameObject ExecuteHierarchy<T>(GameObject root, BaseEventData eventData, EventFunction<T> callbackFunction) where T : IEventSystemHandler
		{
			var h = GetEventHandler<T>(root);
			Execute(h, eventData, callbackFunction);
			return h;
		}
	}
}

namespace UnityEngine
{
	public static partial class Engine
	{
		internal static GameObject LastUITarget;
	}
}
