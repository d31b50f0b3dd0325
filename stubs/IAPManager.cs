// Stand-in for the store's billing plug-in: there is no store here, so it answers unpaid.
using UnityEngine;

public class IAPManager : MonoBehaviour {

	public static IAPManager instance;
	public string[] nonConsumableProduct;
	// Only a test's own call sets this; nothing in the game does.
	public bool paid;

	void Awake () {
		instance = this;
		DontDestroyOnLoad (gameObject);
	}

	public void BuyThisProduct (string productId) { Deliver (productId); }
	public void RestorePurchases () { Deliver (nonConsumableProduct [0]); }

	void Deliver (string productId) {
		if (!paid) {
			Debug.Log ("billing: unpaid, nothing was bought");
		} else if (productId == nonConsumableProduct [0]) {
			PlayerPrefs.SetInt ("showAds", 0);
		}
	}
}
