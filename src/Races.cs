public static class Races
{
    /// <summary>
    /// The monster named as the race; None when there is no such monster.
    /// </summary>
    public static MonsterKind RaceMonster(Race race)
    {
        MonsterKind monsterKind;
        return System.Enum.TryParse(race.ToString(), out monsterKind) ? monsterKind : MonsterKind.None;
    }
}
