public enum MonsterKind
{
    None,
    Knight,
    Goblin
}
