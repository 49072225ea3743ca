using UnityEngine.Events;
using UnityEngine;
using UnityEngine.Purchasing;

public class ShopItem : MonoBehaviour {
	public string id;
	public string iosAsiaId;
	public string iosWorldId;
	public UnityEngine.Purchasing.ProductType type;

	void Awake()
	{
#if UNITY_ANDROID
		iosAsiaId = string.Empty;
		iosWorldId = string.Empty;
#endif
	}

	public string Price
	{
		get
		{
			return UnityIAP.GetProductWithId(id).metadata.localizedPriceString;
		}
	}

	public void Buy(UnityAction<bool> onPurchaseSuccess)
	{
		if(UnityIAP.m_PurchaseInProgress)
		{
			onPurchaseSuccess(false);
			return;
		}
		UnityIAP.onPurchaseEnd.AddListener(() =>
		{
			Product product = UnityIAP.GetProductWithId(id);
			if(product != null && product.hasReceipt)
			{
				PlayerPrefs.SetInt(id, 1);
			}

			onPurchaseSuccess(HasReceipt);
			UnityIAP.onPurchaseEnd.RemoveAllListeners();
		});
		UnityIAP.BuyProduct(id);
	}

	public bool HasReceipt
	{
		get
		{
			Product _product = UnityIAP.GetProductWithId(id);
			return PlayerPrefs.GetInt(id) == 1 || (_product != null && _product.hasReceipt);
		}
	}
}
