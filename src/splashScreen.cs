/*
 * Shows the logo for 1.5 seconds, hides it, fades it in, then starts a fade-out and loads
 * "mainmenu".
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class splashScreen : MonoBehaviour
{
    public Image logo;

    // Use this for initialization
    IEnumerator Start()
    {
        yield return new WaitForSeconds(1.5f);
        logo.canvasRenderer.SetAlpha(0.0f);
        yield return new WaitForSeconds(1.5f);
        FadeIn();
        // The fade-in needs 2.5 seconds, but the fade-out starts after 1.5, when the logo is only
        // part of the way to full opacity.
        yield return new WaitForSeconds(1.5f);
        FadeOut();

        Application.LoadLevel("mainmenu");
    }
    void FadeIn()
    {
        logo.CrossFadeAlpha(1.0f, 2.5f, false);
    }
    void FadeOut()
    {
        logo.CrossFadeAlpha(0.0f, 2.5f, false);
    }
}
