/// <summary>
/// Named flags, with None as the zero value.
/// </summary>
public enum Flag
{
    None,
    VIP_ENABLED
}
