using UnityEngine;

/// <summary>
/// The 123 cards' counterpart of changeImageABC; the index is kept under "image123".
/// </summary>
public class changeImage123 : MonoBehaviour {

    public static GameObject images;

    public static void CallWakeup()
    {
        images.transform.GetChild(PlayerPrefs.GetInt("image123")).gameObject.SetActive(true);
    }
}
