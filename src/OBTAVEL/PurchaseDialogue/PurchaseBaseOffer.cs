using OBTAVEL.IAP;
using OBTAVEL.SceneManagement;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace OBTAVEL.PurchaseDialogue
{
    public abstract class PurchaseBaseOffer : SceneOfferBase
    {
        /// <summary>
        /// Deprecated! Use override Interval() instead. Will be deleted in the future.
        /// </summary>
        [System.Obsolete("Deprecated! Use override Interval() instead. Will be deleted in the future.")]
        protected float show_interval;
        public string purchase_product = "SKU_ADMOB";

        /// <summary>
        /// Gets the priority.
        /// </summary>
        /// <value>The priority.</value>
        public override int priority
        {
            get
            {
                return 50 + 1;
            }
        }

        /// <summary>
        /// Raises the show event.
        /// </summary>
        /// <returns>Next scene name.</returns>
        /// <param name="current_scene">Current scene.</param>
        public override OfferReply OnShow(string current_scene)
        {
            PurchaseMeCloseButton.OnPurchaseClosed += DialogueClosed;
            PurchaseMeBuyButton.OnPurchaseProceed += ProceedWithPurchase;

            OnShowDialog(current_scene, SceneLoaderBase.GetTargetSceneName());
            return base.OnShow(current_scene);
        }

        /// <summary>
        /// Determines whether this instance can be shown.
        /// </summary>
        /// <returns><c>true</c> if this instance can be shown; otherwise, <c>false</c>.</returns>
        /// <param name="current_scene">Current scene.</param>
        public override bool CanBeShown(string current_scene)
        {
            return ManagerGoogle.IsAdmobEnabled() && ExtraConditions(current_scene, target_scene) && IsCanBeShown(current_scene) && base.CanBeShown(current_scene);
        }

        void ProceedWithPurchase()
        {
            BillingManagerBase.OnPurchaseSucceded -= OnPurchaseSucceded;
            BillingManagerBase.OnPurchaseSucceded += OnPurchaseSucceded;
            BillingManagerBase.Purchase(purchase_product);
        }

        void OnPurchaseSucceded(ProductProperties prop)
        {
            if (prop.product == purchase_product && prop.type == ProductType.NonConsumable)
            {
                BillingManagerBase.OnPurchaseSucceded -= OnPurchaseSucceded;
                DialogueClosed();
            }
        }

        void DialogueClosed()
        {
            PurchaseMeCloseButton.OnPurchaseClosed -= DialogueClosed;
            PurchaseMeBuyButton.OnPurchaseProceed -= ProceedWithPurchase;
            BillingManagerBase.OnPurchaseSucceded -= OnPurchaseSucceded;

            if (OfferScene() == SceneLoaderBase.GetCurrentSceneName())
            {
                SceneLoaderBase.SwitchToScene(SceneLoaderBase.GetSuspendedSceneName());
            }
        }

        public override float Interval(string current_scene)
        {
            return show_interval != 0f ? show_interval : base.Interval(current_scene);
        }

        /// <summary>
        /// Deprecated! Use override CanBeShown() instead. Will be deleted in the future.
        /// </summary>
        [System.Obsolete("Deprecated! Use override CanBeShown() instead. Will be deleted in the future.")]
        protected virtual bool ExtraConditions(string current_scene, string target_scene)
        {
            return true;
        }

        /// <summary>
        /// Deprecated! Use override OnShow() instead. Will be deleted in the future.
        /// </summary>
        [System.Obsolete("Deprecated! Use override OnShow() instead. Will be deleted in the future.")]
        protected virtual void OnShowDialog(string current_scene, string target_scene)
        {

        }

        /// <summary>
        /// Deprecated! Use override CanBeShown() instead. Will be deleted in the future.
        /// </summary>
        [System.Obsolete("Deprecated! Use override CanBeShown() instead. Will be deleted in the future.")]
        public virtual bool IsCanBeShown(string current_scene)
        {
            return true;
        }
    }
}
