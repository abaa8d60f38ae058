/// <summary>
/// Callback told whether an ad finished; false also when no provider was ready.
/// </summary>
public delegate void OnAdFinished(bool success);
