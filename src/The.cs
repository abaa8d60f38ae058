/// <summary>
/// The game's services and the level being played, shared by every scene.
/// </summary>
public static class The
{
    public static ProjectConfig config;
    public static ScenesLogic scenesLogic;
    public static RubySetup rubySetup;
    public static Progress progress;
    public static LevelConfigAbstract levelAbstract;
    public static GameLogicAbstract gameLogicAbstract;
    public static PartnerSetup partnerSetup;
    public static Campaigns campaigns;
}
