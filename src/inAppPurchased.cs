/*
 * Shows a buy button for one product and hides it once ads are removed. Clicked turns inappNumber
 * into a product id and passes it to InAppBtn.PurchaseCall on the GameObject named OpenIAB.
 * OnEnable hides the button when the RemoveAds pref is 1, and Update hides it when InAppBtn raises
 * the static AppPurchaseclicked flag after finding premium_pack in the inventory.
 */
using UnityEngine;

public class InAppPurchased : MonoBehaviour
{


    /// <summary>
    /// Selects the product: 1 to 15 map to p1 to p15, 0 to premium_pack, and any other value makes
    /// Clicked do nothing.
    /// </summary>
    public int inappNumber;

	/// <summary>
	/// Shared by every instance; the first one whose Update sees it true hides itself and clears
	/// it, so other instances do not react to the same signal.
	/// </summary>
	public static bool AppPurchaseclicked = false;

	void OnEnable()
    {
        // Applies to every instance whatever its inappNumber, so game-product buttons hide too; a
        // missing key reads as 0 and leaves the button shown.
        if (PlayerPrefs.GetInt("RemoveAds") == 1)
        {
            this.gameObject.GetComponent<SpriteRenderer>().enabled = false;
            this.gameObject.GetComponent<Collider2D>().enabled = false;
        }
    }

	void Update()
	{
		if(AppPurchaseclicked)
		{
			this.gameObject.GetComponent<SpriteRenderer>().enabled = false;
            this.gameObject.GetComponent<Collider2D>().enabled = false;
			AppPurchaseclicked = false;
		}
	}

    public void Clicked()
    {
        // Each case needs a GameObject named OpenIAB carrying InAppBtn; PurchaseCall still ignores
        // the request until billing is reported supported.
        switch (inappNumber)
        {
            case 1:
                
                    GameObject.Find("OpenIAB").GetComponent<InAppBtn>().PurchaseCall(InAppBtn.SKU_FULLGAME);
                    break;
			
			case 2:
                
                    GameObject.Find("OpenIAB").GetComponent<InAppBtn>().PurchaseCall(InAppBtn.SKU_Seasons);
                    break;
			
			case 3:
                
                    GameObject.Find("OpenIAB").GetComponent<InAppBtn>().PurchaseCall(InAppBtn.SKU_COLORS);
                    break;
			
			case 4:
                
                    GameObject.Find("OpenIAB").GetComponent<InAppBtn>().PurchaseCall(InAppBtn.SKU_SOUNDS);
                    break;
			
			case 5:
                
                    GameObject.Find("OpenIAB").GetComponent<InAppBtn>().PurchaseCall(InAppBtn.SKU_FILL_WORDS);
                    break;
			
			case 6:
                
                    GameObject.Find("OpenIAB").GetComponent<InAppBtn>().PurchaseCall(InAppBtn.SKU_SUMS);
                    break;
			
			case 7:
                
                    GameObject.Find("OpenIAB").GetComponent<InAppBtn>().PurchaseCall(InAppBtn.SKU_BODYPARTS);
                    break;
			
			case 8:
                
                    GameObject.Find("OpenIAB").GetComponent<InAppBtn>().PurchaseCall(InAppBtn.SKU_PAINT);
                    break;
			
			case 9:
                
                    GameObject.Find("OpenIAB").GetComponent<InAppBtn>().PurchaseCall(InAppBtn.SKU_FINOBJECT);
                    break;
			
			case 10:
                
                    GameObject.Find("OpenIAB").GetComponent<InAppBtn>().PurchaseCall(InAppBtn.SKU_SENTENCES);
                    break;
			
			case 11:
                
                    GameObject.Find("OpenIAB").GetComponent<InAppBtn>().PurchaseCall(InAppBtn.SKU_TRACING);
                    break;
			
			case 12:
                
                    GameObject.Find("OpenIAB").GetComponent<InAppBtn>().PurchaseCall(InAppBtn.SKU_BUCKLEMYSHOE);
                    break;
			
			case 13:
                
                    GameObject.Find("OpenIAB").GetComponent<InAppBtn>().PurchaseCall(InAppBtn.SKU_HUMPTY);
                    break;
			
			case 14:
                
                    GameObject.Find("OpenIAB").GetComponent<InAppBtn>().PurchaseCall(InAppBtn.SKU_SPIDER);
                    break;
			
			case 15:
                
                    GameObject.Find("OpenIAB").GetComponent<InAppBtn>().PurchaseCall(InAppBtn.SKU_TWINKLE);
                    break;
			
			case 0:
				
				// premium_pack is requested only while RemoveAds is 0, so a click after that
				// purchase just logs.
				if(PlayerPrefs.GetInt("RemoveAds") == 0)
				{
					GameObject.Find("OpenIAB").GetComponent<InAppBtn>().PurchaseCall(InAppBtn.SKU_PREMIUM_PACK);
                }
				else
				{
					Debug.Log("In App Already Purchased");
				}
                    break;

            default:
                break;
        }
    }
}
