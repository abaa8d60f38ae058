/// <summary>
/// Kind of a level; Bonus campaign levels get BonusLevel, others Normal.
/// </summary>
public enum LevelType
{
    Normal,
    BonusLevel
}
