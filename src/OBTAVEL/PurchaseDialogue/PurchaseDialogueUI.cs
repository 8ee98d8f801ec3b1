/*
 * Dialogue panel that offers one product for purchase. OpenDialogue shows it only while that
 * product is unpurchased, and while it is shown it listens to the static buy and close button
 * events. A successful purchase of the same product, matched by enum name, closes it, and hiding
 * removes all three handlers.
 */
using OBTAVEL.IAP;
using UnityEngine;

namespace OBTAVEL.PurchaseDialogue
{
    public class PurchaseDialogueUI : DialoguePanel
    {
        public Products product = Products.SKU_ADMOB;

        public void OpenDialogue()
        {
            if (!BillingManager.IsProductPurchased(product))
            {
                ShowPannel(true);
            }
        }

        public void CloseDialogue()
        {
            ShowPannel(false, true);
        }

        public void Purchase()
        {
            // Removing before adding leaves one success handler even when Purchase runs several
            // times; removing a delegate that is not attached does nothing.
            BillingManagerBase.OnPurchaseSucceded -= OnPurchaseSucceded;
            BillingManagerBase.OnPurchaseSucceded += OnPurchaseSucceded;
            BillingManager.Purchase(product);
        }

        void OnPurchaseSucceded(ProductProperties prop)
        {
            if(prop.product == product.ToString())
            {
                CloseDialogue();
            }
        }

        /// <summary>
        /// Shows the pannel.
        /// </summary>
        /// <param name="show">If set to <c>true</c> shown, else hidden.</param>
        protected override void ShowPannel(bool show, bool use_tween = true)
        {
            if(show)
            {
                PurchaseMeCloseButton.OnPurchaseClosed += CloseDialogue;
                PurchaseMeBuyButton.OnPurchaseProceed += Purchase;
            }
            else
            {
                PurchaseMeCloseButton.OnPurchaseClosed -= CloseDialogue;
                PurchaseMeBuyButton.OnPurchaseProceed -= Purchase;
                BillingManagerBase.OnPurchaseSucceded -= OnPurchaseSucceded;
            }

            base.ShowPannel(show, use_tween);
        }
    }
}
