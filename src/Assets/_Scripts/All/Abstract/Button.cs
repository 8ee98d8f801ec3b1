using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace Assets._Scripts.All.Abstract
{
    /// <summary>
    /// A 2D button: a press and release over its BoxCollider2D, while the collider is enabled and no
    /// UI is under the pointer, calls the handlers the scene wires to OnClick.
    /// </summary>
    [RequireComponent(typeof(BoxCollider2D))]
    public class Button : MonoBehaviour
    {
        public UnityEvent OnClick = new UnityEvent();

        private bool _pressed;

        private void Update()
        {
            if (Input.GetMouseButtonDown(0))
            {
                _pressed = UnderPointer();
            }
            else if (Input.GetMouseButtonUp(0))
            {
                if (_pressed && UnderPointer())
                {
                    OnClick.Invoke();
                }
                _pressed = false;
            }
        }

        private bool UnderPointer()
        {
            var box = GetComponent<BoxCollider2D>();
            if (!box.enabled || Camera.main == null || EventSystem.current.IsPointerOverGameObject())
            {
                return false;
            }
            return box.OverlapPoint(Camera.main.ScreenToWorldPoint(Input.mousePosition));
        }
    }
}
