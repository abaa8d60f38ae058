/// <summary>
/// Ruby prices, as the setup prefab holds them.
/// </summary>
public class RubySetup
{
    public int LevelUnlockPrice = 50;
}
