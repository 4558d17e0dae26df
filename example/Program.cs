using System;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Starts the game at its first scene, the consent gate, on the engine stand-in, presses the button
/// the command line names (accept, decline or link; none presses nothing) and runs until the game
/// loads its next scene or quits. PlayerPrefs live in PLAYERPREFS_FILE when it is set.
/// </summary>
public static class Program
{
    public static int Main(string[] args)
    {
        string press = args.Length > 0 ? args[0] : "none";
        EngineHost.Reset("consent");
        ConsentScene scene = ConsentScene.Build();
        EngineHost.Frame();
        Console.WriteLine("consent panel shown: " + scene.Panel.activeSelf);

        if (scene.Panel.activeSelf)
        {
            switch (press)
            {
                case "accept": scene.ToggleSwitch.ToggleClicked(); scene.Accept.ClickMeBtnEvent(); break;
                case "decline": scene.Decline.ClickMeBtnEvent(); break;
                case "link": scene.Link.ClickMeBtnEvent(); break;
                case "none": break;
                default: Console.Error.WriteLine("usage: accept | decline | link | none"); return 2;
            }
        }
        for (float t = 0; t < 3f && SceneManager.GetActiveScene().name == "consent" && !Application.QuitRequested; t += EngineHost.FrameTime)
            EngineHost.Frame();

        Console.WriteLine("active scene: " + SceneManager.GetActiveScene().name + " at " + Time.time.ToString("F2") + " s");
        Console.WriteLine("Accepted: " + (PlayerPrefs.HasKey("Accepted") ? PlayerPrefs.GetInt("Accepted").ToString() : "(not stored)"));
        if (Application.OpenedURL != null) Console.WriteLine("opened URL: " + Application.OpenedURL);
        if (Application.QuitRequested) Console.WriteLine("quit requested");
        PlayerPrefs.Save();
        return 0;
    }
}
