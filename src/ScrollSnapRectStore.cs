using UnityEngine;

/// <summary>
/// The store panel's pager: when the panel opens, of its pages (children) only StoreIntVal shows.
/// changeScene sets StoreIntVal before opening the panel.
/// </summary>
public class ScrollSnapRectStore : MonoBehaviour
{
    public static int StoreIntVal;

    void OnEnable()
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            transform.GetChild(i).gameObject.SetActive(i == StoreIntVal);
        }
    }
}
