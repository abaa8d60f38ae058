/// <summary>
/// Why a level was lost; passed on for the loss text.
/// </summary>
public enum LostCondition
{
    ManualLost
}
