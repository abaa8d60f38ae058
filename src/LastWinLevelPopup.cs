/// <summary>
/// The win popup of the highest normal level.
/// </summary>
public class LastWinLevelPopup : WinLevelPopup
{
}
