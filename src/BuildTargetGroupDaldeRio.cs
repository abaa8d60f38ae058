public enum BuildTargetGroupDaldeRio
{
    Unknown,
    Android,
    iOS
}
