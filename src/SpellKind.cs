/// <summary>
/// Spells; None is the zero value that serialization leaves out.
/// </summary>
public enum SpellKind
{
    None,
    Lightning,
    Freeze
}
