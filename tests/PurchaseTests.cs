// Purchases: the dialogue on the map, the offer after Scene7, the buy and restore buttons; the store answers unpaid.
using System.Reflection;
using OBTAVEL;
using OBTAVEL.IAP;
using OBTAVEL.PurchaseDialogue;
using OBTAVEL.SceneManagement;
using UnityEngine;
using Xunit;

public class PurchaseTests : GameTest
{
	static bool Shown(Component panel) { return panel.gameObject.activeInHierarchy && panel.transform.localScale.x > 0f; }

	static string Sku { get { return BillingManager.GetProductSku(Products.SKU_ADMOB); } }

	/// Only test code makes a purchase succeed, as the hidden service panel does: through the non-public method.
	static void Succeed(string sku)
	{
		typeof(BillingManagerBase).GetMethod("PurchaseSucceded", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { sku });
	}

	[Fact]
	public void ProductListIsLoggedAtStartUp()
	{
		Assert.True(Logged("Adding product " + Sku + " as NonConsumable"));
	}

	[Fact]
	public void BuyInTheDialogueIsAnsweredUnpaidTheLevelStaysLockedAndCloseHidesIt()
	{
		Load("MainMenu");
		var item = Object.FindObjectOfType<MapItem_Chargeable>();
		var dialogue = Object.FindObjectOfType<PurchaseDialogueUI>();
		bool waitShown = false;
		BillingManagerBase.OnPreparationPurchase += p => waitShown = Object.FindObjectOfType<WarningPanel>() != null;
		dialogue.OpenDialogue();
		Engine.Run(0.5f);
		Engine.Tap(dialogue.GetComponentInChildren<PurchaseMeBuyButton>().gameObject);
		Assert.True(waitShown);
		Assert.Null(Object.FindObjectOfType<WarningPanel>());
		Assert.True(Logged("BuyProductID FAIL. Not initialized."));
		Assert.False(item.isPurchased);
		Assert.True(item.goLocker.activeSelf);
		Assert.True(Shown(dialogue));
		Engine.Tap(dialogue.GetComponentInChildren<PurchaseMeCloseButton>().gameObject);
		Engine.Run(0.5f);
		Assert.False(Shown(dialogue));
	}

	[Fact]
	public void PurchaseMadeToSucceedIsStoredUnlocksThePaidLevelAndClosesTheDialogue()
	{
		Load("MainMenu");
		var item = Object.FindObjectOfType<MapItem_Chargeable>();
		var dialogue = Object.FindObjectOfType<PurchaseDialogueUI>();
		dialogue.OpenDialogue();
		dialogue.Purchase();
		Succeed(Sku);
		Engine.Run(0.5f);
		Assert.True(BillingManager.IsProductPurchased(Products.SKU_ADMOB));
		Assert.True(item.isPurchased);
		Assert.False(item.goLocker.activeSelf);
		Assert.False(Shown(dialogue));
		dialogue.OpenDialogue();
		Engine.Run(0.5f);
		Assert.False(Shown(dialogue));
	}

	[Fact]
	public void OfferAfterScene7GoesToPurchaseMeNewAndCloseReturnsToTheSuspendedScene()
	{
		Load("Scene7");
		SceneLoaderBase.SwitchToScene(Scenes.Scene8.ToString());
		Engine.Run(1f);
		Assert.Equal("PurchaseMeNew", SceneLoaderBase.GetCurrentSceneName());
		Engine.Tap("BuyButton");
		Assert.True(Logged("Trying to purchase " + Sku));
		Assert.Equal("PurchaseMeNew", SceneLoaderBase.GetCurrentSceneName());
		Engine.Tap("CloseButton");
		Engine.Run(1f);
		Assert.Equal("Scene8", SceneLoaderBase.GetCurrentSceneName());
	}

	[Fact]
	public void RestoreReportsNothingFound()
	{
		bool? restored = null;
		BillingManagerBase.OnResultProductsRestore += r => restored = r;
		BillingManagerBase.RestoreProducts();
		Engine.Step();
		Assert.False(restored);
		Assert.Null(Object.FindObjectOfType<WarningPanel>());
		Assert.False(BillingManager.IsProductPurchased(Products.SKU_ADMOB));
	}

	[Fact]
	public void RemoveAdsButtonShowsWhileAdsAreOnAndBuysRestoreButtonHidesOffIPhone()
	{
		Load("PurchaseMeNew");
		var ads = new GameObject("RemoveAds", typeof(RectTransform)).AddComponent<PurchaseAdsButton>();
		var restore = new GameObject("Restore", typeof(RectTransform)).AddComponent<RestorePurchaseButton>();
		Engine.Step();
		Assert.True(ads.gameObject.activeSelf);
		Assert.False(restore.gameObject.activeSelf);
		Engine.Tap(ads.gameObject);
		Assert.True(Logged("Trying to purchase " + Sku));
	}
}
