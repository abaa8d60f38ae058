/// <summary>
/// Base of the statistics records.
/// </summary>
public class GameStat
{
}
