/// <summary>
/// Races; RaceMonster maps each to the MonsterKind of the same name.
/// </summary>
public enum Race
{
    None
}
