using System;
using UnityEngine;

namespace Assets._Scripts.All.Abstract
{
    /// <summary>
    /// A panel of the match: ShowPanel turns its object on and raises OnOpen, HidePanel turns it off
    /// and raises OnHide.
    /// </summary>
    public class Panel : MonoBehaviour
    {
        public event Action OnOpen;
        public event Action OnHide;

        public virtual void ShowPanel()
        {
            gameObject.SetActive(true);
            if (OnOpen != null)
            {
                OnOpen();
            }
        }

        public void HidePanel()
        {
            gameObject.SetActive(false);
            if (OnHide != null)
            {
                OnHide();
            }
        }
    }
}
