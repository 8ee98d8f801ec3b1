/*
 * Keeps one please-wait WarningPanel open while a purchase or a restore is in progress.
 * StaticAwake hooks it to BillingManagerBase: preparing a purchase or a restore opens the panel,
 * and a purchase failure, a purchase success or a restore result closes it.
 */
using OBTAVEL;
using OBTAVEL.IAP;
using UnityEngine;

namespace OBTAVEL.IAP
{
    /// <summary>
    /// Purchase progress indicator.
    /// </summary>
    public static class PurchaseProgressIndicator
    {
        static WarningPanel panel;

        [AwakeStatic(false)]
        public static void StaticAwake()
        {
            AwakeStatic.Done(typeof(PurchaseProgressIndicator));
            BillingManagerBase.OnPreparationProductsRestore += Show;
            BillingManagerBase.OnPreparationPurchase += OnPreparationPurchase;
            BillingManagerBase.OnPurchaseFailure += Hide;

            BillingManagerBase.OnPurchaseSucceded += OnPurchaseSucceded;
            BillingManagerBase.OnResultProductsRestore += OnResultProductsRestore;
        }

        public static void Show()
        {
            // Only one panel exists at a time; Show does nothing while one is already open.
            if (panel == null) panel = WarningPanel.ShowPleaseWait(true, true).HideMessage(20);
        }

        public static void Hide()
        {
            if (panel != null)
            {
                panel.HideMessage();
                // Clearing the reference lets the next Show open a new panel.
                panel = null;
            }
        }
        
        static void OnResultProductsRestore(bool succses)
        {
            Hide();
        }

        static void OnPurchaseSucceded(ProductProperties prop)
        {
            Hide();
        }

        static void OnPreparationPurchase(ProductProperties prop)
        {
            Show();
        }
    }
}
