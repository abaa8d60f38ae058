/// <summary>
/// Two quality settings; LegacyMobile is the default zero value.
/// </summary>
public enum Quality
{
    LegacyMobile,
    Fantastic
}
