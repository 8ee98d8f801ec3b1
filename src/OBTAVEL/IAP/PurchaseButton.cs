/*
 * Shows or hides this button's game object according to the chosen product and starts a purchase
 * of that product on click. Start and the product setter both subscribe to the events for the
 * current product and then recompute visibility, and OnDestroy unsubscribes. SKU_ADMOB follows
 * ManagerGoogle's ads state through OnAdsEnabled. Every other product follows BillingManagerBase's
 * purchase succeeded and canceled events, which change the object only for a matching
 * non-consumable product.
 */
using OBTAVEL.IAP;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Serialization;
using UnityEngine.UI;

namespace OBTAVEL.IAP
{
    /// <summary>
    /// Purchase button. The script will enable or disable button's game object depending on which product is purchased.
    /// </summary>
    [AddComponentMenu("UI/OBTAVEL/Purchase Button"), DisallowMultipleComponent]
    public class PurchaseButton : OBTAVEL.PointerClickBase
    {
        /// <summary>
        /// FormerlySerializedAs keeps values saved under the old field name product, which the
        /// public property below now uses.
        /// </summary>
        [FormerlySerializedAs("product")]
        [SerializeField]
        private Products productName = Products.SKU_ADMOB;

        /// <summary>
        /// Assigning the current value returns early, so the same handlers are never added twice.
        /// </summary>
        public Products product
        {
            get { return productName; }
            set
            {
                if (productName == value)
                {
                    return;
                }
                // Unsubscribe has to run before the field changes, because it chooses which events
                // to leave by reading productName; in the other order the old handlers would stay
                // attached.
                Unsubscribe();
                productName = value;
                Subscribe();
                EnableObject();
            }
        }

        /// <summary>
        /// Start and OnDestroy tie the static event handlers to this component's lifetime.
        /// </summary>
        protected void Start()
        {
            Subscribe();
            EnableObject();
        }

        protected void OnDestroy()
        {
            Unsubscribe();
        }

        /// <summary>
        /// Sends the enum name, e.g. Products.SKU_ADMOB is purchased as "SKU_ADMOB".
        /// </summary>
        public override void Click(PointerEventData eventData = null)
        {
            BillingManagerBase.Purchase(product.ToString());
        }

        void Subscribe()
        {
            if(productName == Products.SKU_ADMOB)
            {
                ManagerGoogle.OnAdsEnabled += EnableObject;
            }
            else
            {
                BillingManagerBase.OnPurchaseSucceded += OnPurchaseSucceded;
                BillingManagerBase.OnPurchaseCanceled += OnPurchaseCancelled;
            }
            
        }

        void Unsubscribe()
        {
            if (productName == Products.SKU_ADMOB)
            {
                ManagerGoogle.OnAdsEnabled -= EnableObject;
            }
            else
            {
                BillingManagerBase.OnPurchaseSucceded -= OnPurchaseSucceded;
                BillingManagerBase.OnPurchaseCanceled -= OnPurchaseCancelled;
            }
            
        }

        void EnableObject()
        {
            var enabled = false;
            //SAMPLE LOGIC. Customize if you need to
            if (productName == Products.SKU_ADMOB)
            {
                // Outside the editor and mobile players the ads check is skipped and enabled stays
                // false, so the object is hidden.
                if (Application.isEditor || Application.isMobilePlatform)
                {
                    enabled = ManagerGoogle.IsAdmobEnabled();
                }
                EnableObject(enabled);
                return;
            }

            // Other products stay visible until purchased, but the result goes through the
            // matching overload below, so it is applied only to non-consumable products.
            enabled = !BillingManager.IsProductPurchased(productName);

            EnableObject(BillingManager.GetProperty(productName), enabled);
        }

        void EnableObject(bool enabled)
        {
            gameObject.SetActive(enabled);
        }

        void EnableObject(ProductProperties prop, bool enable)
        {
            // Filters shared billing events down to this button: prop.product must equal the enum
            // name and the type must be NonConsumable, otherwise the object is left as it is.
            if (prop.product == product.ToString() && prop.type == ProductType.NonConsumable)
            {
                EnableObject(enable);
            }
        }

        /// <summary>
        /// A successful purchase hides the button and a cancel shows it again, both through the
        /// filter above.
        /// </summary>
        void OnPurchaseSucceded(ProductProperties prop)
        {
            EnableObject(prop, false);
        }

        void OnPurchaseCancelled(ProductProperties prop)
        {
            EnableObject(prop, true);
        }
    }
}
