/*
 * Shows store prices for seven gold-coin packs, starts their purchases and credits coins once the
 * store reports them consumed. The static init subscribes the handlers to the purchase manager's
 * events and loads the store. Billing setup then requests product details and consumes any coin
 * packs still owned, and a completed detail retrieval marks the class as initialised. A purchase
 * is handled in two steps. The purchased handler asks the store to consume the SKU, and only the
 * consumed handler adds the coins to the "coins" PlayerPrefs value and refreshes the on-screen
 * total.
 */
using UnityEngine;


public class Inapppurchases : MonoBehaviour
{
	
	/// <summary>
	/// One label per coin pack, filled in Start with the store's price text for the matching SKU.
	/// </summary>
	public UILabel price_5;
	public UILabel price_10;
	public UILabel price_25;
	public UILabel price_40;
	public UILabel price_75;
	public UILabel price_150;
	public UILabel price_500;

	public PlayerPrefs removeadds;

	/// <summary>
	/// Reads every price from the manager's inventory, so product details need to be loaded before
	/// this component starts.
	/// </summary>
	void Start () 
	{
		price_5.text = SA_Singleton<AndroidInAppPurchaseManager>.Instance.Inventory.GetProductDetails("5000_gold_coins").Price.ToString();
		price_10.text = SA_Singleton<AndroidInAppPurchaseManager>.Instance.Inventory.GetProductDetails("10000_gold_coins").Price.ToString();
		price_25.text = SA_Singleton<AndroidInAppPurchaseManager>.Instance.Inventory.GetProductDetails("25000_gold_coins").Price.ToString();
		price_40.text = SA_Singleton<AndroidInAppPurchaseManager>.Instance.Inventory.GetProductDetails("40000_gold_coins").Price.ToString();
		price_75.text = SA_Singleton<AndroidInAppPurchaseManager>.Instance.Inventory.GetProductDetails("75000_gold_coins").Price.ToString();
		price_150.text = SA_Singleton<AndroidInAppPurchaseManager>.Instance.Inventory.GetProductDetails("150000_gold_coins").Price.ToString();
		price_500.text = SA_Singleton<AndroidInAppPurchaseManager>.Instance.Inventory.GetProductDetails("500000_gold_coins").Price.ToString();
	}
	
	void Update () 
	{
	
	}

	/// <summary>
	/// Only starts the store purchase; the coins are added later by OnProcessingConsumeProduct,
	/// after the purchase and consume callbacks have both succeeded.
	/// </summary>
	public void Purchase_5()
	{
		SA_Singleton<AndroidInAppPurchaseManager>.Instance.Purchase("5000_gold_coins");
	}

	public void Purchase_10()
	{
		SA_Singleton<AndroidInAppPurchaseManager>.Instance.Purchase("10000_gold_coins");
	}

	public void Purchase_25()
	{
		SA_Singleton<AndroidInAppPurchaseManager>.Instance.Purchase("25000_gold_coins");
	}

	public void Purchase_40()
	{
		SA_Singleton<AndroidInAppPurchaseManager>.Instance.Purchase("40000_gold_coins");
	}

	public void Purchase_75()
	{
		SA_Singleton<AndroidInAppPurchaseManager>.Instance.Purchase("75000_gold_coins");
	}

	public void Purchase_150()
	{
		SA_Singleton<AndroidInAppPurchaseManager>.Instance.Purchase("150000_gold_coins");
	}

	public void Purchase_500()
	{
		SA_Singleton<AndroidInAppPurchaseManager>.Instance.Purchase("500000_gold_coins");
	}


	/// <summary>
	/// Static so it can be called without an instance; the remove_ads SKU goes through the same
	/// purchase-then-consume path and ends by setting the "removeadds" flag.
	/// </summary>
	public static void Removeadds()
	{
		SA_Singleton<AndroidInAppPurchaseManager>.Instance.Purchase("remove_ads");
	}

		
	/// <summary>
	/// Becomes true only in OnRetrieveProductsFinised after a successful product detail retrieval;
	/// nothing in this class sets it back to false.
	/// </summary>
	static private bool _isInited = false;

	/// <summary>
	/// Call this once at startup, before any purchase. Each call adds another subscription to the
	/// three events, so calling it twice makes every purchase and consume be processed, and its
	/// coins credited, twice.
	/// </summary>
	public static void init() {
		AndroidInAppPurchaseManager.ActionProductPurchased += OnProductPurchased;
		AndroidInAppPurchaseManager.ActionProductConsumed += OnProductConsumed;
		AndroidInAppPurchaseManager.ActionBillingSetupFinished += OnBillingConnected;
		SA_Singleton<AndroidInAppPurchaseManager>.Instance.LoadStore();
		
	}


	public static void purchase(string SKU) {
		SA_Singleton<AndroidInAppPurchaseManager>.Instance.Purchase(SKU);
	}

	
	public static void consume(string SKU) {
		SA_Singleton<AndroidInAppPurchaseManager>.Instance.Consume (SKU);
	}
	
	public static bool isInited {
		get {
			return _isInited;
		}
	}
	
	
	/// <summary>
	/// Runs after a successful purchase and immediately asks the store to consume the same SKU. No
	/// coins are granted here. An SKU not listed falls through the switch and is neither consumed
	/// nor credited.
	/// </summary>
	private static void OnProcessingPurchasedProduct(GooglePurchaseTemplate purchase) {
		switch(purchase.SKU)
		{
		case "5000_gold_coins":
			SA_Singleton<AndroidInAppPurchaseManager>.instance.consume("5000_gold_coins");
			break;

		case "10000_gold_coins":
			SA_Singleton<AndroidInAppPurchaseManager>.instance.consume("10000_gold_coins");
			break;

		case "25000_gold_coins":
			SA_Singleton<AndroidInAppPurchaseManager>.instance.consume("25000_gold_coins");
			break;

		case "40000_gold_coins":
			SA_Singleton<AndroidInAppPurchaseManager>.instance.consume("40000_gold_coins");
			break;

		case "75000_gold_coins":
			SA_Singleton<AndroidInAppPurchaseManager>.instance.consume("75000_gold_coins");
			break;

		case "150000_gold_coins":
			SA_Singleton<AndroidInAppPurchaseManager>.instance.consume("150000_gold_coins");
			break;

		case "500000_gold_coins":
			SA_Singleton<AndroidInAppPurchaseManager>.instance.consume("500000_gold_coins");
			break;

		case "remove_ads":
			SA_Singleton<AndroidInAppPurchaseManager>.instance.consume("remove_ads");
			break;
		}
	}


	/// <summary>
	/// Runs after a successful consume and applies the reward for that SKU; an SKU not listed does
	/// nothing.
	/// </summary>
	private static void OnProcessingConsumeProduct(GooglePurchaseTemplate purchase) {
		switch(purchase.SKU)
		{
		case "5000_gold_coins":
			// Reads the saved balance, adds the pack size and writes it back; for example 1200
			// saved coins plus the 5000 pack stores and shows 6200.
			int num4 = PlayerPrefs.GetInt("coins");
			num4 += 5000;
			PlayerPrefs.SetInt("coins", num4);
			// The label is found by object name at call time, so an active object named
			// TotalCoinsLabel with a UILabel must exist in the scene when the consume callback
			// arrives.
			UILabel price_5total = GameObject.Find ("TotalCoinsLabel").GetComponent<UILabel> ();
			price_5total.text = num4.ToString ();
			break;

		case "10000_gold_coins":
			int num1 = PlayerPrefs.GetInt("coins");
			num1 += 10000;
			PlayerPrefs.SetInt("coins", num1);
			UILabel price_10total = GameObject.Find ("TotalCoinsLabel").GetComponent<UILabel> ();
			price_10total.text = num1.ToString ();
			break;

		case "25000_gold_coins":
			int num2 = PlayerPrefs.GetInt("coins");
			num2 += 25000;
			PlayerPrefs.SetInt("coins", num2);
			UILabel price_25total = GameObject.Find ("TotalCoinsLabel").GetComponent<UILabel> ();
			price_25total.text = num2.ToString ();
			break;

		case "40000_gold_coins":
			int num3 = PlayerPrefs.GetInt("coins");
			num3 += 40000;
			PlayerPrefs.SetInt("coins", num3);
			UILabel price_40total = GameObject.Find ("TotalCoinsLabel").GetComponent<UILabel> ();
			price_40total.text = num3.ToString ();
			break;


		case "75000_gold_coins":
			int num6 = PlayerPrefs.GetInt("coins");
			num6 += 75000;
			PlayerPrefs.SetInt("coins", num6);
			UILabel price_75total = GameObject.Find ("TotalCoinsLabel").GetComponent<UILabel> ();
			price_75total.text = num6.ToString ();
			break;

		case "150000_gold_coins":
			int num7 = PlayerPrefs.GetInt("coins");
			num7 += 150000;
			PlayerPrefs.SetInt("coins", num7);
			UILabel price_150total = GameObject.Find ("TotalCoinsLabel").GetComponent<UILabel> ();
			price_150total.text = num7.ToString ();
			break;

		case "500000_gold_coins":
			int num8 = PlayerPrefs.GetInt("coins");
			num8 += 500000;
			PlayerPrefs.SetInt("coins", num8);
			UILabel price_500total = GameObject.Find ("TotalCoinsLabel").GetComponent<UILabel> ();
			price_500total.text = num8.ToString ();
			break;


		// Remove-ads grants no coins and only sets the flag to 1.
		case "remove_ads":
			PlayerPrefs.SetInt("removeadds", 1);
			break;
		}
	}
	
	
	//--------------------------------------
	// Event Handlers
	//--------------------------------------
	
	private static void OnProductPurchased(BillingResult result) {
		
		// A failed purchase result is ignored, so nothing is consumed or credited.
		if(result.isSuccess) {
			OnProcessingPurchasedProduct(result.purchase);
		} else {
		}
	}

	private static void OnProductConsumed(BillingResult result) {
		
		if(result.isSuccess) {
			OnProcessingConsumeProduct(result.purchase);
		} else {
		}
	}
	
	/// <summary>
	/// Unsubscribes first so this setup handling runs once. On success it requests product details
	/// and consumes any coin pack the inventory still lists as owned, such as a purchase whose
	/// consume did not finish in an earlier session. Those consumes raise the consumed event and
	/// are credited like new purchases. remove_ads is not checked here.
	/// </summary>
	private static void OnBillingConnected(BillingResult result) {
		AndroidInAppPurchaseManager.ActionBillingSetupFinished -= OnBillingConnected;
		
		if(result.isSuccess) {
			SA_Singleton<AndroidInAppPurchaseManager>.Instance.RetrieveProducDetails();
			AndroidInAppPurchaseManager.ActionRetrieveProducsFinished += OnRetrieveProductsFinised;
			if(SA_Singleton<AndroidInAppPurchaseManager>.Instance.Inventory.IsProductPurchased("5000_gold_coins")) {
				SA_Singleton<AndroidInAppPurchaseManager>.Instance.Consume("5000_gold_coins");
			}
			if(SA_Singleton<AndroidInAppPurchaseManager>.Instance.Inventory.IsProductPurchased("10000_gold_coins")) {
				SA_Singleton<AndroidInAppPurchaseManager>.Instance.Consume("10000_gold_coins");
			}
			if(SA_Singleton<AndroidInAppPurchaseManager>.Instance.Inventory.IsProductPurchased("25000_gold_coins")) {
				SA_Singleton<AndroidInAppPurchaseManager>.Instance.Consume("25000_gold_coins");
			}
			if(SA_Singleton<AndroidInAppPurchaseManager>.Instance.Inventory.IsProductPurchased("40000_gold_coins")) {
				SA_Singleton<AndroidInAppPurchaseManager>.Instance.Consume("40000_gold_coins");
			}
			if(SA_Singleton<AndroidInAppPurchaseManager>.Instance.Inventory.IsProductPurchased("75000_gold_coins")) {
				SA_Singleton<AndroidInAppPurchaseManager>.Instance.Consume("75000_gold_coins");
			}
			if(SA_Singleton<AndroidInAppPurchaseManager>.Instance.Inventory.IsProductPurchased("150000_gold_coins")) {
				SA_Singleton<AndroidInAppPurchaseManager>.Instance.Consume("150000_gold_coins");
			}
			if(SA_Singleton<AndroidInAppPurchaseManager>.Instance.Inventory.IsProductPurchased("500000_gold_coins")) {
				SA_Singleton<AndroidInAppPurchaseManager>.Instance.Consume("500000_gold_coins");
			}
		}
		
	}
	
	private static void OnRetrieveProductsFinised(BillingResult result) {
		
		// Unsubscribes so a later retrieval result does not run this handler again.
		AndroidInAppPurchaseManager.ActionRetrieveProducsFinished -= OnRetrieveProductsFinised;
		
		if(result.isSuccess) {
			// The initialised flag is only set on success; a failed retrieval leaves isInited
			// false.
			_isInited = true;
			
			foreach(GoogleProductTemplate template in SA_Singleton<AndroidInAppPurchaseManager>.instance.Inventory.Products) {
				Debug.Log(template.Title);
				Debug.Log(template.OriginalJson);
			}
			
		} else {
		}
		
	}
}
