/*
 * Static helpers for hit-testing 2D colliders by touch or mouse, showing an interstitial ad, and
 * setting screen orientation and camera aspect. The touch checks turn the single touch's screen
 * position into a world point through the main camera. They then compare the collider found at
 * that point with the one passed in. All methods share static fields for the last position and
 * result, so each call overwrites what the previous call left there.
 */
#region Reference
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
#endregion
using UnityEngine.UI;

public class UtilityAds : MonoBehaviour
{
    #region Rewards_Ad
    public static bool isRewardAd, showNoNet, AdMobShowed;
    private static bool status;
    private static TouchPhase touchPhase;
    private static Vector2 positionVector2, vector2D_getPositonVector2;
    public static int lastScene, shapeNum, ColorNum;
    #endregion
    public static string potrait = "potrait";
    public static string landscape = "landscape";

    /// <summary>
    /// True only on the frame when a single touch begins over the given collider; with zero or
    /// several touches it returns false.
    /// </summary>
    public static bool isClicked_2D(Collider2D collider2D)
    {
        status = false;
        if (Input.touchCount == 1)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Began)
            {
                positionVector2 = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);

                // OverlapPoint returns one collider, so an overlapping collider can hide this one.
                if (collider2D == Physics2D.OverlapPoint(positionVector2))
                    status = true;
                else
                    status = false;
            }
        }
        return status;
    }

    /// <summary>
    /// Same test as isClicked_2D, but on the frame when the single touch ends, so it reacts to
    /// release rather than press.
    /// </summary>
    public static bool isClickedUp_2D(Collider2D collider2D)
    {
        status = false;
        if (Input.touchCount == 1)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Ended)
            {
                positionVector2 = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);

                if (collider2D == Physics2D.OverlapPoint(positionVector2))
                    status = true;
                else
                    status = false;
            }
        }
        return status;
    }

    /// <summary>
    /// Checks no button or touch state, so it is true whenever the mouse position lies over the
    /// collider.
    /// </summary>
    public static bool isCollided_Fast(Collider2D collider2D)
    {
        positionVector2 = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        if (collider2D == Physics2D.OverlapPoint(positionVector2))
            status = true;
        else
            status = false;
        return status;
    }

    /// <summary>
    /// Input.GetTouch throws if touchedIndex is not below Input.touchCount.
    /// </summary>
    public static TouchPhase getTouched_Phase2D(int touchedIndex)
    {
        touchPhase = Input.GetTouch(touchedIndex).phase;
        return touchPhase;
    }

    public static bool isTouched()
    {
        if (Input.touchCount == 1)
            return true;
        else
            return false;
    }

    /// <summary>
    /// Reads touch 0 without checking touchCount, so callers must make sure a touch exists.
    /// </summary>
    public static Vector2 getWorldPositionVector2()
    {
        positionVector2 = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
        return positionVector2;
    }

    /// <summary>
    /// With anything other than exactly one touch, it returns the last stored position, which
    /// starts as (0,0).
    /// </summary>
    public static Vector2 getPositionVector2()
    {
        if (Input.touchCount == 1)
        {
            vector2D_getPositonVector2 = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
        }
        return vector2D_getPositonVector2;
    }

    /// <summary>
    /// Unlike the touch checks, this scans every collider at the point, so a collider beneath
    /// another one still counts.
    /// </summary>
    public static bool is2dColliderFound_underWorldPositionVector2D(Vector2 pPosition, Collider2D pCollider2D)
    {
        status = false;
        Collider2D[] temp_2DCollider = Physics2D.OverlapPointAll(pPosition);
        for (int i = 0; i < temp_2DCollider.Length; i++)
        {
            if (temp_2DCollider[i] == pCollider2D)
            {
                status = true;
                break;
            }
        }
        return status;
    }

    public static void ShowAds()
    {

        CrossPromotion.cp.ShowInterstitial();
    }

    public static void MobileSettings(string ScreenOrientationType)
    {
        //To Set Game Application work infinitly long 
        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        //Portraite Mobile Setting
        if (ScreenOrientationType == potrait)
        {
            Screen.orientation = ScreenOrientation.Portrait;
            // 0.5625 is 9/16, the portrait aspect.
            Camera.main.aspect = 0.5625f;
        }
        //Landscape Mobile Setting
        if (ScreenOrientationType == landscape)
        {
            Screen.orientation = ScreenOrientation.LandscapeLeft;
            // 1.7777778 is 16/9, the landscape aspect.
            Camera.main.aspect = 1.7777778f;
        }
    }


}
