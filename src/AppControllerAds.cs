/*
 * Holds game-wide static flags and sprites, and converts sizes between a 720x1280 reference layout
 * and the real screen in pixels.
 */
using UnityEngine;
using GoogleMobileAds.Api;


public class AppControllerAds : MonoBehaviour {


	public static bool isAdMobBannerShowing,isAdmobIntLoading;
	public static int paintColorSelected, isPurchased, inAppCoinsAdded;
	public static bool PutOffLogs = true, isReadyToPaint = true, isMusic = true, isSound = true;
	public static GameObject shine;
	public static Sprite eyebrow, eyeliner, eyeshadow, eyePatren,soapcolor;
	public static bool isRemover, isEating;

	public static float getMWidth(float pWidth){
		
		
		// Scales by proportion: 360 on a 1080-wide screen gives 360*100/720 = 50, then 50/100*1080
		// = 540.
		float result = (pWidth * 100f / 720.0f);
		return (result / 100 * Screen.width);
	}

	public static float getMHeight(float pHeight){
		float result1 = (pHeight * 100f / 1280.0f);
		return (result1 / 100 * Screen.height);

		}

	public static float getRWidth(float pWidth){

		// Reverses getMWidth: 540 on a 1080-wide screen maps back to 360.
		float result = (pWidth * 100f / Screen.width);
		return (result / 100 * 720f);
	}

	public static float getRHeight(float pHeight){
		float result1 = (pHeight * 100f / Screen.height);
		return (result1 / 100 * 1280f);
		
	}
}
