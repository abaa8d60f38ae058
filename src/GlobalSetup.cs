public static class GlobalSetup
{
    /// <summary>
    /// True when a bot plays the game.
    /// </summary>
    public static bool bot;
}
