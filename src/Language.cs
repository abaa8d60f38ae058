/// <summary>
/// Game languages, with None as the zero value.
/// </summary>
public enum Language
{
    None,
    English,
    Korean
}
