/*
 * Decides whether this map item counts as purchased, from the billing check or a stored
 * PlayerPrefs flag, and hides its locker object once it is, either at Awake, through UnlockLevel,
 * or when a matching purchase event arrives.
 */
using OBTAVEL;
using OBTAVEL.IAP;
using UnityEngine;
using UnityEngine.Analytics;



public class MapItem_Chargeable: MonoBehaviour
{
    public bool isFreeUsed;
    public Products product = Products.SKU_ADMOB;
    public bool isPurchased;
    readonly Scenes curScene;
    public GameObject goLocker;
    void Awake()
    {
       // The "isPurchased" key is shared rather than per product, so setting it from any instance
       // unlocks every instance at its next Awake.
       isPurchased = BillingManager.IsProductPurchased(product) || 
                (PlayerPrefs.GetInt("isPurchased") == 1);
        if (isPurchased)
        {
            goLocker.SetActive(false);
        }

    }

    void OnEnable()
    {
        BillingManagerBase.OnPurchaseSucceded += OnPurchaseSucceded;
    }

    private void OnDisable()
    {
        BillingManagerBase.OnPurchaseSucceded -= OnPurchaseSucceded;
    }

    public void UnlockLevel()
    {
        PlayerPrefs.SetInt("isPurchased", 1);
        isPurchased = true;
        goLocker.SetActive(false);

    }

    void OnPurchaseSucceded(ProductProperties productProperties)
    {
        // Matches the event's product string against this item's enum name.
        if (productProperties.product == product.ToString())
        {
            PlayerPrefs.SetInt("isPurchased",1);
            isPurchased = true;
  
            goLocker.SetActive(false);
        }
    }
}
