using UnityEngine;

/// <summary>
/// AppController with what the painting scripts share: the brush colour and the picture to load.
/// </summary>
public class AppControllerNew : AppController
{
    public static Color c;
    public static bool isFloodFIll;
    public static string selectMod, spriteToLoad;
    public static Sprite saveDesignLoad;
}
