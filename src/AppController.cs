/// <summary>
/// AppControllerAds with the two open-dialog flags: Dialogueoff keeps _isDialogue and dial_check
/// keeps _isDialog.
/// </summary>
public class AppController : AppControllerAds
{
    public static bool _isDialogue, _isDialog;
}
