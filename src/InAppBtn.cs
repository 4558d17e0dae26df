/*
 * Runs in-app billing through OpenIAB for the Google store and turns its results into PlayerPrefs
 * flags. Start maps the product ids and calls OpenIAB.init. A billingSupportedEvent marks the
 * component ready and queries the inventory. Owned ad-removal products then set RemoveAds and hide
 * the AdMob banner, while owned game products are consumed. PurchaseCall starts a purchase only
 * once that ready flag is set, and purchaseSucceededEvent writes the matching unlock or RemoveAds
 * flag. Handlers are attached in OnEnable and detached in OnDisable, and Awake keeps the object
 * alive across scene loads so those subscriptions and the ready flag survive.
 */
using UnityEngine;
using OnePF;

public class InAppBtn : MonoBehaviour 
{
	/// <summary>
	/// Google Play public key, set in the Inspector and handed to OpenIAB as the Google store key
	/// in Start.
	/// </summary>
	public string basekey;
	
	private const string SKU = "sku";
	
	/// <summary>
	/// Product ids sent to the store; each of p1 to p15 is mapped in Start and, once bought,
	/// recorded as a PlayerPrefs unlock key and consumed.
	/// </summary>
	public const string SKU_FULLGAME = "p1";
	public const string SKU_Seasons = "p2";
	public const string SKU_COLORS = "p3";
	public const string SKU_SOUNDS = "p4";
	public const string SKU_FILL_WORDS = "p5";
	public const string SKU_SUMS = "p6";
	public const string SKU_BODYPARTS = "p7";
	public const string SKU_PAINT = "p8";
	public const string SKU_FINOBJECT = "p9";
	public const string SKU_SENTENCES = "p10";
	public const string SKU_TRACING = "p11";
	public const string SKU_BUCKLEMYSHOE = "p12";
	public const string SKU_HUMPTY = "p13";
	public const string SKU_SPIDER = "p14";
	public const string SKU_TWINKLE = "p15";
	/// <summary>
	/// premium_pack and buy_pro are never passed to consumeProduct here, so they stay owned on the
	/// store side and each inventory query can set RemoveAds again.
	/// </summary>
	public const string SKU_PREMIUM_PACK  = "premium_pack";
	public const string SKU_BUY_PRO = "buy_pro";
	
	/// <summary>
	/// Readable text of the latest billing result or error, overwritten by every handler.
	/// </summary>
	private string _label = string.Empty;
	/// <summary>
	/// Set only by billingSupportedEvent and cleared by billingNotSupportedEvent; PurchaseCall
	/// checks it before buying.
	/// </summary>
	private bool _isInitialized;
	/// <summary>
	/// Last non-null inventory received from the store.
	/// </summary>
	private Inventory _inventory;

    /// <summary>
    /// On the first activation this runs before Start, so the handlers are attached before
    /// OpenIAB.init can raise any billing event.
    /// </summary>
    void OnEnable()
	{
        // These three keys are reset to 0 every time the component is enabled, not only on the
        // first launch.
        PlayerPrefs.SetInt("isMute", 0);
        PlayerPrefs.SetInt("FromGameOver", 0);
        PlayerPrefs.SetInt("GameStart", 0);
		// Listen to all events for illustration purposes
		OpenIABEventManager.billingSupportedEvent += billingSupportedEvent;
		OpenIABEventManager.billingNotSupportedEvent += billingNotSupportedEvent;
		OpenIABEventManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
		OpenIABEventManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
		OpenIABEventManager.purchaseSucceededEvent += purchaseSucceededEvent;
		OpenIABEventManager.purchaseFailedEvent += purchaseFailedEvent;
		OpenIABEventManager.consumePurchaseSucceededEvent += consumePurchaseSucceededEvent;
		OpenIABEventManager.consumePurchaseFailedEvent += consumePurchaseFailedEvent;
	}
	
	/// <summary>
	/// Detaching mirrors each addition in OnEnable, so OpenIAB's static events stop calling into a
	/// disabled or destroyed component.
	/// </summary>
	void OnDisable()
	{
		// Remove all event handlers
		OpenIABEventManager.billingSupportedEvent -= billingSupportedEvent;
		OpenIABEventManager.billingNotSupportedEvent -= billingNotSupportedEvent;
		OpenIABEventManager.queryInventorySucceededEvent -= queryInventorySucceededEvent;
		OpenIABEventManager.queryInventoryFailedEvent -= queryInventoryFailedEvent;
		OpenIABEventManager.purchaseSucceededEvent -= purchaseSucceededEvent;
		OpenIABEventManager.purchaseFailedEvent -= purchaseFailedEvent;
		OpenIABEventManager.consumePurchaseSucceededEvent -= consumePurchaseSucceededEvent;
		OpenIABEventManager.consumePurchaseFailedEvent -= consumePurchaseFailedEvent;
	}
	
	void Awake()
	{
		// Surviving scene loads keeps the event subscriptions and _isInitialized, and keeps this
		// object findable by name from InAppPurchased in later scenes.
		DontDestroyOnLoad(gameObject);
	}
	
	/// <summary>
	/// Each SKU is mapped to the identical id on the Google store, so the same strings serve in
	/// code and in the store listing.
	/// </summary>
	void Start()
	{
		// Map SKUs
		OpenIAB.mapSku(SKU_FULLGAME, OpenIAB_Android.STORE_GOOGLE, SKU_FULLGAME);
		OpenIAB.mapSku(SKU_Seasons, OpenIAB_Android.STORE_GOOGLE, SKU_Seasons);
		OpenIAB.mapSku(SKU_COLORS, OpenIAB_Android.STORE_GOOGLE, SKU_COLORS);
		OpenIAB.mapSku(SKU_SOUNDS, OpenIAB_Android.STORE_GOOGLE, SKU_SOUNDS);
		OpenIAB.mapSku(SKU_FILL_WORDS, OpenIAB_Android.STORE_GOOGLE, SKU_FILL_WORDS);
		OpenIAB.mapSku(SKU_SUMS, OpenIAB_Android.STORE_GOOGLE, SKU_SUMS);
		OpenIAB.mapSku(SKU_BODYPARTS, OpenIAB_Android.STORE_GOOGLE, SKU_BODYPARTS);
		OpenIAB.mapSku(SKU_PAINT, OpenIAB_Android.STORE_GOOGLE, SKU_PAINT);
		OpenIAB.mapSku(SKU_FINOBJECT, OpenIAB_Android.STORE_GOOGLE, SKU_FINOBJECT);
		OpenIAB.mapSku(SKU_SENTENCES, OpenIAB_Android.STORE_GOOGLE, SKU_SENTENCES);
		OpenIAB.mapSku(SKU_TRACING, OpenIAB_Android.STORE_GOOGLE, SKU_TRACING);
		OpenIAB.mapSku(SKU_BUCKLEMYSHOE, OpenIAB_Android.STORE_GOOGLE, SKU_BUCKLEMYSHOE);
		OpenIAB.mapSku(SKU_HUMPTY, OpenIAB_Android.STORE_GOOGLE, SKU_HUMPTY);
		OpenIAB.mapSku(SKU_SPIDER, OpenIAB_Android.STORE_GOOGLE, SKU_SPIDER);
		OpenIAB.mapSku(SKU_TWINKLE, OpenIAB_Android.STORE_GOOGLE, SKU_TWINKLE);
        OpenIAB.mapSku(SKU_PREMIUM_PACK, OpenIAB_Android.STORE_GOOGLE, SKU_PREMIUM_PACK);

		string base64EncodedPublicKey = basekey;
		Options options = new Options();
		// Inventory is not checked during init; billingSupportedEvent requests it explicitly
		// instead.
		options.checkInventory = false;
		options.verifyMode = OptionsVerifyMode.VERIFY_EVERYTHING;
		// Google is the only store offered, preferred and given a key.
		options.prefferedStoreNames = new [] { OpenIAB_Android.STORE_GOOGLE };
		options.availableStoreNames = new [] { OpenIAB_Android.STORE_GOOGLE };
		options.storeKeys = new System.Collections.Generic.Dictionary <string, string> { { OpenIAB_Android.STORE_GOOGLE, base64EncodedPublicKey }};
		options.storeSearchStrategy = SearchStrategy.INSTALLER_THEN_BEST_FIT;
		// The outcome arrives asynchronously as billingSupportedEvent or billingNotSupportedEvent;
		// until the first, PurchaseCall does nothing.
		OpenIAB.init(options);
	}
	
	/// Wrapper to make purchases through OpenIAB
	/// 
	/// 	Valid SKU's:
	///		SKU_COLORS 
	///		SKU_SOUNDS 
	///		SKU_FILL_WORDS 
	///		SKU_SUMS 
	///		SKU_BODYPARTS 
	///		SKU_PAINT
	///		SKU_FINOBJECT
	///		SKU_SENTENCES
	///		SKU_TRACING
	///		SKU_BUCKLEMYSHOE
	///		SKU_HUMPTY
	///		SKU_SPIDER
	///		SKU_TWINKLE
	///		SKU_PREMIUM_PACK  
	public void PurchaseCall(string productType)
	{
		// A request made before billing is reported supported, or after it is reported
		// unsupported, is dropped without any event or log, so the caller gets no purchase
		// callback.
		if(_isInitialized)
		{
			OpenIAB.purchaseProduct(productType);
		}
	}
	
	/// <summary>
	/// Marks billing ready and asks for the inventory; the answer comes back through
	/// queryInventorySucceededEvent or queryInventoryFailedEvent.
	/// </summary>
	private void billingSupportedEvent()
	{
		_isInitialized = true;
		Debug.Log("billingSupportedEvent");
		OpenIAB.queryInventory(new string[] { SKU_BUY_PRO });
	}
	
	/// <summary>
	/// Clearing the flag makes PurchaseCall ignore requests again, even after an earlier supported
	/// event.
	/// </summary>
	private void billingNotSupportedEvent( string error )
	{
		_isInitialized = false;
		Debug.Log("billingNotSupportedEvent: " + error);
	}
	
	/// <summary>
	/// Reads ad-removal ownership back into RemoveAds and consumes every game product still held so
	/// it can be bought again; a null inventory changes nothing.
	/// </summary>
	private void queryInventorySucceededEvent( Inventory inventory )
	{
		Debug.Log("queryInventorySucceededEvent: " + inventory);		
		
		if(inventory != null)
		{
			_label = inventory.ToString();
			_inventory = inventory;
			
			Purchase premiumPack = inventory.GetPurchase(SKU_PREMIUM_PACK);
			bool premiumPackPurchased = premiumPack != null;
			Debug.Log("User " + (premiumPackPurchased ? "HAS" : "HAS NOT" ) + " purchased premium pack");
            // Raising the static flag makes an InAppPurchased button hide on its next Update.
            if (premiumPackPurchased)
            {
                PlayerPrefs.SetInt("RemoveAds", 1);
                PlayerPrefs.Save();
                // Needs a GameObject named AdMob carrying GoogleMobileAdsDemoScript in the current
                // scene; GameObject.Find returns null otherwise and this line throws.
                GameObject.Find("AdMob").GetComponent<GoogleMobileAdsDemoScript>().HideAdmobBanner();
                InAppPurchased.AppPurchaseclicked = true;
            }
            else
            {
                // Written whenever premium_pack is absent, but the buy_pro check below can raise
                // it again: buy_pro owned without premium_pack ends at 1.
                PlayerPrefs.SetInt("RemoveAds", 0);
                PlayerPrefs.Save();
                
            }
			
			Purchase buypro = inventory.GetPurchase(SKU_BUY_PRO);
			bool buyproPurchased = buypro != null;
			Debug.Log("User " + (buyproPurchased ? "HAS" : "HAS NOT" ) + " purchased pro");
            // Unlike the premium_pack branch, this does not raise
            // InAppPurchased.AppPurchaseclicked, so buy buttons already showing stay visible until
            // re-enabled.
            if (buyproPurchased)
            {
                PlayerPrefs.SetInt("RemoveAds", 1);
                PlayerPrefs.Save();
                GameObject.Find("AdMob").GetComponent<GoogleMobileAdsDemoScript>().HideAdmobBanner();
            }
			
			// Consuming p1 to p15 here writes no unlock key; those keys are set only in
			// purchaseSucceededEvent, and the consume result only logs and updates _label.
			Purchase fullGame = inventory.GetPurchase(SKU_FULLGAME);			
			if(fullGame != null)
			{				
				OpenIAB.consumeProduct(inventory.GetPurchase(SKU_FULLGAME));				
			}
	
			Purchase sku_Seasons = inventory.GetPurchase(SKU_Seasons);			
			if(sku_Seasons != null)
			{				
				OpenIAB.consumeProduct(inventory.GetPurchase(SKU_Seasons));				
			}
			
			Purchase sku_Colors = inventory.GetPurchase(SKU_COLORS);			
			if(sku_Colors != null)
			{				
				OpenIAB.consumeProduct(inventory.GetPurchase(SKU_COLORS));				
			}
			
			Purchase sku_Sounds = inventory.GetPurchase(SKU_SOUNDS);			
			if(sku_Sounds != null)
			{				
				OpenIAB.consumeProduct(inventory.GetPurchase(SKU_SOUNDS));				
			}
			
			Purchase sku_FillWords = inventory.GetPurchase(SKU_FILL_WORDS);			
			if(sku_FillWords != null)
			{				
				OpenIAB.consumeProduct(inventory.GetPurchase(SKU_FILL_WORDS));				
			}
			
			Purchase sku_Sums = inventory.GetPurchase(SKU_SUMS);			
			if(sku_Sums != null)
			{				
				OpenIAB.consumeProduct(inventory.GetPurchase(SKU_SUMS));				
			}
			
			Purchase sku_BodyParts = inventory.GetPurchase(SKU_BODYPARTS);			
			if(sku_BodyParts != null)
			{				
				OpenIAB.consumeProduct(inventory.GetPurchase(SKU_BODYPARTS));				
			}
			
			Purchase sku_Paint = inventory.GetPurchase(SKU_PAINT);	
			if(sku_Paint != null)
			{				
				OpenIAB.consumeProduct(inventory.GetPurchase(SKU_PAINT));				
			}
			
			Purchase sku_FindObject = inventory.GetPurchase(SKU_FINOBJECT);			
			if(sku_FindObject != null)
			{				
				OpenIAB.consumeProduct(inventory.GetPurchase(SKU_FINOBJECT));				
			}
			
			Purchase sku_Sentences = inventory.GetPurchase(SKU_SENTENCES);			
			if(sku_Sentences != null)
			{				
				OpenIAB.consumeProduct(inventory.GetPurchase(SKU_SENTENCES));				
			}
			
			Purchase sku_Tracing = inventory.GetPurchase(SKU_TRACING);			
			if(sku_Tracing != null)
			{				
				OpenIAB.consumeProduct(inventory.GetPurchase(SKU_TRACING));				
			}
			
			Purchase sku_BuckleMyShoe = inventory.GetPurchase(SKU_BUCKLEMYSHOE);			
			if(sku_BuckleMyShoe != null)
			{				
				OpenIAB.consumeProduct(inventory.GetPurchase(SKU_BUCKLEMYSHOE));				
			}
			
			Purchase sku_Humpty = inventory.GetPurchase(SKU_HUMPTY);			
			if(sku_Humpty != null)
			{				
				OpenIAB.consumeProduct(inventory.GetPurchase(SKU_HUMPTY));				
			}
			
			Purchase sku_Spider = inventory.GetPurchase(SKU_SPIDER);			
			if(sku_Spider != null)
			{				
				OpenIAB.consumeProduct(inventory.GetPurchase(SKU_SPIDER));				
			}
			
			Purchase sku_Twinkle = inventory.GetPurchase(SKU_TWINKLE);			
			if(sku_Twinkle != null)
			{				
				OpenIAB.consumeProduct(inventory.GetPurchase(SKU_TWINKLE));				
			}
		}
	}
	
	/// <summary>
	/// Only logs; all PlayerPrefs flags keep their previous values when the query fails.
	/// </summary>
	private void queryInventoryFailedEvent( string error )
	{
		Debug.Log("queryInventoryFailedEvent: " + error);
		_label = error;
	}
	
	/// <summary>
	/// Game products p1 to p15 set their own unlock key to 1 and are consumed at once; the two
	/// ad-removal products set and save RemoveAds and hide the banner without being consumed.
	/// </summary>
	private void purchaseSucceededEvent( Purchase purchase )
	{
		Debug.Log("purchaseSucceededEvent: " + purchase);
		_label = "PURCHASED:" + purchase.ToString();

        // Cases compare against the string constants, so the store's Sku must match exactly,
        // including case, or it falls to default.
        switch (purchase.Sku)
        {
            case SKU_FULLGAME:  
                PlayerPrefs.SetInt("UnlockFullGame", 1);		// All Games Unlocked (Including all in one)
                OpenIAB.consumeProduct(purchase);
                break;

            case SKU_Seasons:   			
                PlayerPrefs.SetInt("UnlockSeasons", 1);			// Seasons Game unlocked 
                OpenIAB.consumeProduct(purchase);
                break;

            case SKU_COLORS:    			
                PlayerPrefs.SetInt("UnlockColors", 1);			// Colors Game unlocked 
                OpenIAB.consumeProduct(purchase);
                break;

            case SKU_SOUNDS:    
                PlayerPrefs.SetInt("UnlockSounds", 1);			// Sounds Game unlocked 
                OpenIAB.consumeProduct(purchase);
                break;

            case SKU_FILL_WORDS:    
                PlayerPrefs.SetInt("UnlockFillWords", 1);		// Fill Words Game unlocked 
                OpenIAB.consumeProduct(purchase);
                break;

            case SKU_SUMS:    			
                PlayerPrefs.SetInt("UnlockSums", 1);			// Sums Game unlocked 
                OpenIAB.consumeProduct(purchase);
                break;

            case SKU_BODYPARTS:    
                PlayerPrefs.SetInt("UnlockBodyParts", 1);		// Last Body Part Game unlocked          
                OpenIAB.consumeProduct(purchase);
                break;

            case SKU_PAINT:    
                PlayerPrefs.SetInt("UnlockPaint", 1);			// Paint Game unlocked          
                OpenIAB.consumeProduct(purchase);
                break;

            case SKU_FINOBJECT:   			
                PlayerPrefs.SetInt("UnlockfindObject", 1);		// Find Object Game unlocked            
                OpenIAB.consumeProduct(purchase);
                break;

            case SKU_SENTENCES:    
                PlayerPrefs.SetInt("UnlockSentences", 1);		// Sentences Game Unlocked          
                OpenIAB.consumeProduct(purchase);
                break;

            case SKU_TRACING:    
                PlayerPrefs.SetInt("Unlocktracing", 1);			// Tracing Game unlocked            
                OpenIAB.consumeProduct(purchase);
                break;

            case SKU_BUCKLEMYSHOE:    
                PlayerPrefs.SetInt("UnlockBuckleShoe", 1);      // Buckle my shoe game unlocked         
                OpenIAB.consumeProduct(purchase);
                break;

            case SKU_HUMPTY:			
                PlayerPrefs.SetInt("UnlockHumpty", 1);			// Humpty game unlocked           
                OpenIAB.consumeProduct(purchase);
                break;

            case SKU_SPIDER:    
                PlayerPrefs.SetInt("UnlockSpider", 1);			// Eensy weensy Spider Game unlocked         
                OpenIAB.consumeProduct(purchase);
                break;

            case SKU_TWINKLE:   
                PlayerPrefs.SetInt("Unlocktwinkle", 1);      	// Twinkle Twinkle little Star Game wunlocked         
                OpenIAB.consumeProduct(purchase);
                break;

            // Same effect as the inventory path, but without raising
            // InAppPurchased.AppPurchaseclicked.
            case SKU_PREMIUM_PACK:   	
                PlayerPrefs.SetInt("RemoveAds", 1);				// Buy premium pack so remove ads         
                PlayerPrefs.Save();
                GameObject.Find("AdMob").GetComponent<GoogleMobileAdsDemoScript>().HideAdmobBanner();
                break;

            case SKU_BUY_PRO:   									// Buy_Pro (No Ads, Ad Free, and awesomeness for users)
                PlayerPrefs.SetInt("RemoveAds", 1);				// Buy premium pack so remove ads         
                PlayerPrefs.Save();
                GameObject.Find("AdMob").GetComponent<GoogleMobileAdsDemoScript>().HideAdmobBanner();
            break;

            // An unmatched Sku only logs a warning; nothing is unlocked or consumed.
            default:
                Debug.LogWarning("Unknown SKU: " + purchase.Sku);
                break;
        }
	}
	
	/// <summary>
	/// Only the message is logged and stored; no flag changes, so the product stays locked.
	/// </summary>
	private void purchaseFailedEvent( int errorCode , string errorMessage )
	{
		Debug.Log("purchaseFailedEvent: " + errorMessage);
		_label = "Purchase Failed: " + errorMessage;
	}
	
	/// <summary>
	/// Consumption only clears ownership on the store; unlock keys written at purchase stay set.
	/// </summary>
	private void consumePurchaseSucceededEvent( Purchase purchase )
	{
		Debug.Log("consumePurchaseSucceededEvent: " + purchase);
		_label = "CONSUMED: " + purchase.ToString();
	}
	
	/// <summary>
	/// A failed consume leaves the product owned, so the next inventory query tries to consume it
	/// again.
	/// </summary>
	private void consumePurchaseFailedEvent( string error )
	{
		Debug.Log("consumePurchaseFailedEvent: " + error);
		_label = "Consume Failed: " + error;
	}
}
