using UnityEngine;
using UnityEngine.EventSystems;
using OBTAVEL.IAP;

namespace OBTAVEL.IAP
{
    /// <summary>
    /// Restore purchase button. Used only on iOS devices, because there is no explicit mechanism to restore purshased products on iOS.
    /// </summary>
    [AddComponentMenu("UI/OBTAVEL/Restore iOS Purchase Button"), DisallowMultipleComponent]
    public class RestorePurchaseButton : OBTAVEL.PointerClickBase
    {
        protected void Awake()
        {
            if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                base.Awake();
            }
            else
            {
                gameObject.SetActive(false);
            }
        }

        public override void Click(PointerEventData eventData = null)
        {
            BillingManagerBase.RestoreProducts();
        }
    }
}
