/// <summary>
/// The touch helpers under the name most scripts call them by; they are UtilityAds' own.
/// </summary>
public class Utility : UtilityAds
{
}
