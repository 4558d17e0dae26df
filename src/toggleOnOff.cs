/*
 * Each click flips the toggle object's visibility and the accept button's interactability
 * together, so the two stay linked as long as they start in step.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class toggleOnOff : MonoBehaviour
{
    public bool isAgeToggle;
    public static bool isAgeToggled, isPrivacyToggled;
    public GameObject myToggle;
    public Button accepted;
    public void ToggleClicked()
    {
        myToggle.SetActive(!myToggle.activeSelf);
        accepted.interactable = !accepted.interactable;
    }
}
