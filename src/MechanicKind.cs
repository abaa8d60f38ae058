/// <summary>
/// Mechanic kinds; declared without members, so only the zero value exists.
/// </summary>
public enum MechanicKind
{
}
