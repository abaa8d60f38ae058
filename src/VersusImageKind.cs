/// <summary>
/// The size of a versus picture; Small is its only member.
/// </summary>
public enum VersusImageKind
{
    Small
}
