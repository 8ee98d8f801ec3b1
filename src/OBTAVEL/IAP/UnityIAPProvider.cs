/*
 * IAP provider that sets itself up at static awake, logs the products BillingManagerBase has
 * queued, and answers restore and purchase requests from the billing layer. IsInitialized returns
 * false, so restore requests end in ResultProductsRestore(false) and purchase requests in
 * PurchaseFailed(), and only the log messages depend on the platform. The nested
 * GooglePurchaseData class unpacks a Google Play receipt string and decides from it whether the
 * item counts as purchased.
 */
using OBTAVEL;
using OBTAVEL.IAP;
using UnityEngine;

namespace OBTAVEL.IAP
{
    /// <summary>
    /// Default Unity In-App Purchase provider.
    /// </summary>
    public class UnityIAPProvider : IAPProviderBase
    {
        public override byte priority
        {
            get
            {
                // byte.MaxValue is 255, so the priority is 255 - 245 = 10.
                return byte.MaxValue - 245;
            }
        }

        #region Initialization

        [AwakeStatic(false)]
        public static void InitProvider()
        {
            AwakeStatic.Done(typeof(UnityIAPProvider));
            var provider = new UnityIAPProvider();
            // The provider is created before this check; IsInitialized returns false, so execution
            // goes on to TryInit.
            if (IsInitialized()) return;
            if (TryInit(provider))
            {
                var enqueued = BillingManagerBase.Products_SKU;
                DebugLog("Products enqueued: " + Utils.ConvertToString(enqueued), false);

                // Each queued entry is logged with its sku and its product type.
                for (int i = 0; i < enqueued.Length; i++)
                {
                    string product = enqueued[i].sku;
                    ProductType productType = enqueued[i].type;
                    DebugLog("Adding product " + product + " as " + productType, false);
                }
            }
        }

        static ProductType ConvertType(ProductType type)
        {
            return type;
        }

        public static bool IsInitialized()
        {
            return false;
        }

        #endregion Initialization

        #region Restoring products

        public override void OnPreparationProductsRestore()
        {
            // When not initialized, the failed result is reported at once, so anything waiting for
            // a restore result still receives one.
            if (!IsInitialized())
            {
                DebugLog("RestorePurchases FAIL. Not initialized.", true);
                ResultProductsRestore(false);
                return;
            }

            // iOS and macOS players only log that restoring started. Every other platform reports
            // a failed restore, and the editor skips the failure log but still reports false.
            if (Application.platform == RuntimePlatform.IPhonePlayer ||
                Application.platform == RuntimePlatform.OSXPlayer)
            {
                DebugLog("RestorePurchases started ...", false);
            }
            else
            {
                if (!Application.isEditor)
                {
                    DebugLog("RestorePurchases FAIL. Not supported on this platform. Current = " + Application.platform, true);
                }
                ResultProductsRestore(false);
            }
        }

        #endregion Restoring products

        #region Purchasing products

        public override void OnPreparationPurchase(ProductProperties prop)
        {
            string sku = prop.sku;

            DebugLog("Trying to purchase " + sku, false);

            // Both branches end in PurchaseFailed(); in the initialized branch the editor only
            // leaves out the log line.
            if (IsInitialized())
            {
                if (!Application.isEditor)
                {
                    DebugLog("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase", true);
                }
                PurchaseFailed();
            }
            else
            {
                DebugLog("BuyProductID FAIL. Not initialized.", true);
                PurchaseFailed();
            }
        }

        #endregion Purchasing products

        #region Google IAP Receipt

        /// <summary>
        /// Models a receipt in three layers: an outer object whose Payload is a JSON string holding
        /// json and signature, where json is again a JSON string with the purchase fields.
        /// </summary>
        class GooglePurchaseData
        {
            [System.Serializable]
            public struct GooglePurchaseJson
            {
                public string autoRenewing;
                public string orderId;
                public string packageName;
                public string productId;
                public string purchaseTime;
                public string purchaseState;
                public string developerPayload;
                public string purchaseToken;
            }
            [System.Serializable]
            struct GooglePurchasePayload
            {
                public string json;
                public string signature;
            }
            [System.Serializable]
            struct GooglePurchaseReceipt
            {
                public string Payload;
            }
            public string inAppPurchaseData;
            public string inAppDataSignature;
            public GooglePurchaseJson json;

            public GooglePurchaseData(string receipt)
            {
                try
                {
                    // Each layer is parsed from a string field of the layer before, so the three
                    // FromJson calls must run in this order. Any exception leaves both strings
                    // empty and json at its default, which IsPurchased treats as not purchased.
                    var receipt_wrapper = JsonUtility.FromJson<GooglePurchaseReceipt>(receipt);
                    var payload_wrapper = JsonUtility.FromJson<GooglePurchasePayload>(receipt_wrapper.Payload);
                    var purchase_data = JsonUtility.FromJson<GooglePurchaseJson>(payload_wrapper.json);
                    inAppPurchaseData = payload_wrapper.json;
                    inAppDataSignature = payload_wrapper.signature;
                    json = purchase_data;
                }
                catch
                {
                    Debug.LogWarning("Could not parse receipt: " + receipt);
                    inAppPurchaseData = string.Empty;
                    inAppDataSignature = string.Empty;
                }
            }

            public string ToString()
            {
                return "productId: " + json.productId +
                    "\npurchaseState: " + json.purchaseState +
                    "\nautoRenewing:  " + json.autoRenewing +
                    "\npurchaseTime:  " + json.purchaseTime +
                    "\npackageName:  " + json.packageName;
            }

            /// <summary>
            /// Needs the raw data and the signature to be present and purchaseState to parse as 0;
            /// e.g. "0" gives true, while "1" or a non-number gives false.
            /// </summary>
            public bool IsPurchased()
            {
                int state = -1;
                return !string.IsNullOrEmpty(inAppPurchaseData) &&
                        !string.IsNullOrEmpty(inAppDataSignature) &&
                        int.TryParse(json.purchaseState, out state) &&
                        state == 0;
            }
        }

        #endregion Google IAP Receipt
    }
}
