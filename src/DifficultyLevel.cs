/// <summary>
/// The difficulty levels; only Normal exists.
/// </summary>
public enum DifficultyLevel
{
    Normal
}
