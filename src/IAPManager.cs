/*
 * Sets up Unity IAP with three products and handles its store callbacks. Start calls
 * InitializePurchasing only when the static store controller is missing. Unity IAP later calls
 * OnInitialized, which stores the controller and the extension provider, and every buy and restore
 * call checks for both first. When ProcessPurchase receives the no-ads product, it sets the flag
 * on ControlTowerScript and saves.
 */
using System;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;

public class IAPManager : MonoBehaviour, IStoreListener
{
	/// <summary>
	/// Registered as a consumable, so a restore does not return it; the NoAds flag saved through
	/// ControlTowerScript is what keeps the purchase.
	/// </summary>
	public static string PRODUCT_NO_ADS = "noads";

	public static string kProductIDNonConsumable =  "nonconsumable";
	public static string kProductIDSubscription =  "subscription";
	private static string kProductNameAppleSubscription =  "com.example.DogFlyBeta";
	private static string kProductNameGooglePlaySubscription =  "com.example.DogFlyBeta";

	/// <summary>
	/// Each instance assigns itself in Awake, so the last one to wake is used; IAPModal reaches the
	/// manager through this field.
	/// </summary>
	public static IAPManager Instance;

	/// <summary>
	/// Static, so a store that has loaded stays set across scene reloads and later instances skip
	/// initialization.
	/// </summary>
	private static IStoreController m_StoreController;          // The Unity Purchasing system.
	private static IExtensionProvider m_StoreExtensionProvider; // The store-specific Purchasing subsystems.

	GameObject ControlTower;

	void Awake(){
		Instance = this;
	}
	void Start()
	{
		
		// ControlTowerScript must already be set up before this Start runs.
		ControlTower = ControlTowerScript.controlTowerScript.gameObject;
		if (m_StoreController == null) { InitializePurchasing(); }
	}

	public void InitializePurchasing() 
	{

		// Both store objects must be present; the same check guards BuyProductID and
		// RestorePurchases.
		if (IsInitialized()) { return; }


		var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());

		// Add a product to sell / restore by way of its identifier, associating the general identifier
		// with its store-specific identifiers.
		builder.AddProduct(PRODUCT_NO_ADS, ProductType.Consumable);
		// Continue adding the non-consumable product.
		builder.AddProduct(kProductIDNonConsumable, ProductType.NonConsumable);
		// Only the subscription maps to store-specific IDs for the Apple and Google Play stores;
		// the other products use their general ID.
		builder.AddProduct(kProductIDSubscription, ProductType.Subscription, new IDs(){
			{kProductNameAppleSubscription, AppleAppStore.Name },
			{kProductNameGooglePlaySubscription, GooglePlay.Name }}
		);


		// This call is asynchronous and returns before the store is ready, so buy requests made
		// before OnInitialized only log a failure.
		UnityPurchasing.Initialize(this, builder);
	}

	private bool IsInitialized()
	{
		return m_StoreController != null && m_StoreExtensionProvider != null;
	}

	public void BuyNoAds()
	{ 
		BuyProductID(PRODUCT_NO_ADS);
	}

	public void BuyNonConsumable()
	{
		BuyProductID(kProductIDNonConsumable);
	}

	public void BuySubscription()
	{
		BuyProductID(kProductIDSubscription);
	}

	private void BuyProductID(string productId)
	{
		if (IsInitialized())
		{
			Product product = m_StoreController.products.WithID(productId);

			// Unknown IDs and products the store marks unavailable are refused with a log message,
			// and no purchase starts.
			if (product != null && product.availableToPurchase)
			{
				Debug.Log(string.Format("Purchasing product asychronously: '{0}'", product.definition.id));
				m_StoreController.InitiatePurchase(product);
			}
			else
			{
				Debug.Log("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
			}
		}
		else
		{
			Debug.Log("BuyProductID FAIL. Not initialized.");
		}
	}

	public void RestorePurchases()
	{
		if (!IsInitialized())
		{
			Debug.Log("RestorePurchases FAIL. Not initialized.");
			return;
		}

		// Restore is attempted only on iOS and macOS players; other platforms just log.
		if (Application.platform == RuntimePlatform.IPhonePlayer || 
			Application.platform == RuntimePlatform.OSXPlayer)
		{
			Debug.Log("RestorePurchases started ...");

			var apple = m_StoreExtensionProvider.GetExtension<IAppleExtensions>();
			// The callback only reports the result; restored products arrive through
			// ProcessPurchase.
			apple.RestoreTransactions((result) => {
				Debug.Log("RestorePurchases continuing: " + result + ". If no further messages, no purchases available to restore.");
			});
		}
		else
		{
			Debug.Log("RestorePurchases FAIL. Not supported on this platform. Current = " + Application.platform);
		}
	}



	public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
	{
		Debug.Log("OnInitialized: PASS");

		m_StoreController = controller;
		m_StoreExtensionProvider = extensions;
	}

	public void OnInitializeFailed(InitializationFailureReason error)
	{
		Debug.Log("OnInitializeFailed InitializationFailureReason:" + error);
	}
	public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
	{

		// The ordinal comparison means only the exact no-ads ID grants the reward; other products
		// are acknowledged with no effect.
		if (String.Equals(args.purchasedProduct.definition.id, PRODUCT_NO_ADS, StringComparison.Ordinal))
		{

			ControlTower.GetComponent<ControlTowerScript>().NoAds = true;
			Debug.Log ("YOU GOT No ADS");
			ControlTowerScript.controlTowerScript.Save ();
		}
		// Returning Complete tells Unity IAP the purchase is finished, so it is not delivered
		// again as pending.
		return PurchaseProcessingResult.Complete;
	}

	public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
	{
		Debug.Log(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", product.definition.storeSpecificId, failureReason));
	}

}
