/*
 * Static helpers that record purchases in PlayerPrefs: adding coins marks a purchase, stores the
 * amount and raises the saved coin total; the other stores an in-app value.
 */
using UnityEngine;
using UnityEngine.UI;
using GoogleMobileAds.Api;

public class Data : MonoBehaviour
{

    void Start()
    {
    }

    void Update()
    {
        
    }

    public static void CoinsAddition(int a)
    {
        PlayerPrefs.SetInt("Purchased", 1);
        PlayerPrefs.SetInt("PurchasedAmount", a);
        // GetInt returns 0 when Coins is unset, so the first purchase starts from zero.
        PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") + a);
        PlayerPrefs.Save();
    }
    
    public static void LevelUnlockedInAPP(int purchased)
    {
        for (int i = 0; i < 5; i++)
        {
        PlayerPrefs.SetInt("inApp", purchased);
        PlayerPrefs.Save();
        }
    }
}
