/*
 * Makes each star image a tap target that broadcasts its answer and its x position through one
 * static event. Every enabled star listens to that event and lights itself when the tapped x is at
 * or right of its own. So tapping a star lights it and every star to its left. RateMeModule
 * listens to the same event to record the answer.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace RateMePlugin
{
    [RequireComponent(typeof(Image))]
    public class StarScript : MonoBehaviour, IPointerDownHandler

    {
        public bool positive = false;

        private Image img = null;

        public delegate void Callback(bool positive, float x);
        public static event Callback OnStarClicked;

        public void Awake()
        {
            img = GetComponent<Image>();
        }

        public void OnDisable()
        {
            OnStarClicked -= CheckIfActive;
        }

        public void OnEnable()
        {
            // Each star starts dimmed whenever it is enabled.
            SetActive(false);
            OnStarClicked += CheckIfActive;
        }

        private void CheckIfActive(bool positive, float x)
        {
            SetActive(x >= transform.position.x);
        }

        private void SetActive(bool active)
        {
            Color new_color = img.color;
            new_color.a = active ? 1 : 0.392156862745098f;
            img.color = new_color;
        }

        public void OnPointerDown(PointerEventData eventData)
        {
            if (OnStarClicked != null)
                OnStarClicked(positive, transform.position.x);
        }
    }
}
