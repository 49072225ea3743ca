/*
 * Sets up Unity IAP once in Awake: it registers a product for every ShopItem asset under
 * Resources/IAP, sets the Google Play public key and starts initialization with this component as
 * the store listener. OnInitialized stores the controller and Apple extensions in static fields.
 * The static query, buy and restore helpers rely on these, so they work only after initialization
 * succeeds. BuyProduct raises m_PurchaseInProgress, and both the success and failure callbacks
 * clear it and fire onPurchaseEnd, giving one signal for the end of any purchase attempt.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Purchasing;

[DisallowMultipleComponent]
public class UnityIAP : MonoBehaviour, IStoreListener
{

    public string googlePlayKey, googlePlayKeyAsia, googlePlayKeyWorld;
    [HideInInspector]
    public static bool m_PurchaseInProgress;
    private static IStoreController m_Controller;
    private static IAppleExtensions m_AppleExtensions;

    public static UnityEvent onPurchaseEnd = new UnityEvent();

	#region IStoreListener
    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        m_Controller = controller;
        m_AppleExtensions = extensions.GetExtension<IAppleExtensions>();

        Debug.Log("Available items:");
        // Logs only products that can be bought, as title, description, currency, price, type and
        // receipt flag.
        foreach (var item in controller.products.all)
        {
            if (item.availableToPurchase)
            {
                Debug.Log(string.Join(" - ",
                    new[]
                    {
                        item.metadata.localizedTitle,
                        item.metadata.localizedDescription,
                        item.metadata.isoCurrencyCode,
                        item.metadata.localizedPriceString,
                        item.definition.type.ToString(),
                        item.hasReceipt.ToString()
                    }));
            }
        }
    }


    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e)
    {
        Debug.Log("Purchase OK: " + e.purchasedProduct.definition.id);
        Debug.Log("Receipt: " + e.purchasedProduct.receipt);

        // Logs the purchased product's index in products.all, the same index that BuyProduct(int)
        // accepts.
        for (int i = 0; i < m_Controller.products.all.Length; ++i)
        {
            if (m_Controller.products.all[i] == e.purchasedProduct)
            {
                Debug.LogWarning("Product " + i + "purchased");
            }
        }

        m_PurchaseInProgress = false;
        onPurchaseEnd.Invoke();
        // Complete tells Unity IAP the purchase is finished, so it is not delivered to
        // ProcessPurchase again.
        return PurchaseProcessingResult.Complete;
    }

    public void OnPurchaseFailed(Product item, PurchaseFailureReason r)
    {
        Debug.Log("Purchase failed: " + item.definition.id);
        Debug.Log(r);
        m_PurchaseInProgress = false;
        onPurchaseEnd.Invoke();
    }

    public void OnInitializeFailed(InitializationFailureReason error)
    {
        Debug.Log("Billing failed to initialize!");
        switch (error)
        {
            case InitializationFailureReason.AppNotKnown:
                Debug.LogError("Is your App correctly uploaded on the relevant publisher console?");
                break;
            case InitializationFailureReason.PurchasingUnavailable:
                Debug.Log("Billing disabled!");
                break;
            case InitializationFailureReason.NoProductsAvailable:
                Debug.Log("No products available for purchase!");
                break;
        }
    }

	#endregion
    

    public static Product[] GetProducts()
    {
        // Before initialization both lookups return null instead of touching the controller.
        if (m_Controller != null)
        {
            return m_Controller.products.all;
        }

        return null;
    }

    public static Product GetProductWithId(string id)
    {
        if (m_Controller != null)
        {
            return m_Controller.products.WithID(id);
        }

        return null;
    }

    public static void BuyProduct(int index)
    {
        m_PurchaseInProgress = true;
        // index addresses products.all, so valid values run from 0 to its length minus 1.
        m_Controller.InitiatePurchase(m_Controller.products.all[index]);
    }

    public static void BuyProduct(string id)
    {
        m_PurchaseInProgress = true;
        m_Controller.InitiatePurchase(m_Controller.products.WithID(id));
    }

	public void Awake ()
	{
		// The object survives scene loads, keeping the listener alive for callbacks that arrive
		// after a scene change.
		DontDestroyOnLoad(gameObject);

		var module = StandardPurchasingModule.Instance ();
		var builder = ConfigurationBuilder.Instance (module);

		IGooglePlayConfiguration googleConfiguration = builder.Configure<IGooglePlayConfiguration> ();
		googleConfiguration.SetPublicKey (googlePlayKeyWorld);

		ShopItem[] items = Resources.LoadAll<ShopItem> ("IAP");
		foreach(ShopItem item in items)
        {
			builder.AddProduct(item.id, item.type);
			Debug.Log(item.id + " " + item.type);
		}

		UnityPurchasing.Initialize (this, builder);
	}

    private void OnTransactionsRestored(bool success)
    {
        Debug.Log("Transactions restored.");
    }

    private void OnDeferred(Product item)
    {
        Debug.Log("Purchase deferred: " + item.definition.id);
    }
    
    public static void RestoreTransactions (System.Action<bool> callback)
    {
        // Restoring goes through the Apple extensions obtained in OnInitialized; the callback
        // receives the success flag.
        m_AppleExtensions.RestoreTransactions(callback);
    }
}
