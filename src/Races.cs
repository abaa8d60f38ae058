public static class Races
{
    /// <summary>
    /// The monster that stands for the race.
    /// </summary>
    public static MonsterKind RaceMonster(Race race)
    {
        switch (race)
        {
            case Race.Human:
                return MonsterKind.Knight;
            case Race.Goblin:
                return MonsterKind.Goblin;
            default:
                return MonsterKind.None;
        }
    }
}
