/// <summary>
/// The build target groups told apart here: unknown or Android.
/// </summary>
public enum BuildTargetGroupDaldeRio
{
    Unknown,
    Android
}
