/// <summary>
/// What follows a finished level: nothing, or the world map.
/// </summary>
public enum ActionAfterLevelKind
{
    None,
    WorldMap
}
