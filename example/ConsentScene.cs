/*
 * Builds the first scene in code: a main camera, an inactive consent panel holding a toggle and
 * accept, decline and link buttons, an inactive next object, and a gate whose PotraitKroScreneko
 * component is handed the panel and the next object. Build returns these references so a caller
 * can press buttons and read the panel's state once frames run.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The engine's part for the game's first scene, the consent gate: the objects the scene holds,
/// joined as the scene joins them, built from the game's own classes.
/// </summary>
public class ConsentScene
{
    public GameObject Panel, Next, Toggle;
    public Button AcceptButton;
    public AcceptConsentBtn Accept, Decline, Link;
    public toggleOnOff ToggleSwitch;

    public static ConsentScene Build()
    {
        ConsentScene s = new ConsentScene();
        // The MainCamera tag makes this camera Camera.main, which the engine uses to turn mouse
        // positions into world points.
        GameObject camera = new GameObject("Main Camera") { tag = "MainCamera" };
        camera.AddComponent<Camera>();
        camera.transform.position = new Vector3(0, 0, -10);

        s.Panel = new GameObject("ConsentPanel");
        s.Panel.SetActive(false);
        s.Toggle = Child("Toggle", s.Panel);
        s.AcceptButton = Child("Accept", s.Panel).AddComponent<Button>();
        s.AcceptButton.interactable = false;
        s.Accept = s.AcceptButton.gameObject.AddComponent<AcceptConsentBtn>();
        s.Accept.isAcceptBtn = true;
        s.Decline = Child("Decline", s.Panel).AddComponent<AcceptConsentBtn>();
        s.Link = Child("Link", s.Panel).AddComponent<AcceptConsentBtn>();
        s.Link.isLink = true;
        s.ToggleSwitch = Child("ToggleButton", s.Panel).AddComponent<toggleOnOff>();
        s.ToggleSwitch.myToggle = s.Toggle;
        s.ToggleSwitch.accepted = s.AcceptButton;
        s.Next = new GameObject("ConsentNext");
        s.Next.SetActive(false);

        GameObject gate = new GameObject("Gate");
        // The gate stays inactive while its fields are set, so its Awake and OnEnable, which run
        // only once it is active, already see them.
        gate.SetActive(false);
        PotraitKroScreneko screen = gate.AddComponent<PotraitKroScreneko>();
        screen.isConsent = true;
        screen.consentObj = s.Panel;
        screen.consentNext = s.Next;
        gate.SetActive(true);
        return s;
    }

    private static GameObject Child(string name, GameObject parent)
    {
        GameObject go = new GameObject(name);
        go.transform.SetParent(parent.transform);
        return go;
    }
}
