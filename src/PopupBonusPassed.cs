/// <summary>
/// The win popup of a bonus level completed for the first time.
/// </summary>
public class PopupBonusPassed : WinLevelPopup
{
}
