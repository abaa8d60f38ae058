/// <summary>
/// Shown when the player loses a life.
/// </summary>
public class LiveLostPopup : IngamePopup
{
}
