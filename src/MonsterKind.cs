/// <summary>
/// Monster kinds; None is what Races.RaceMonster returns when no name matches.
/// </summary>
public enum MonsterKind
{
    None
}
