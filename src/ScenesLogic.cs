using UnityEngine.SceneManagement;

/// <summary>
/// Scene changes: the menu, the world map and the levels of the campaigns.
/// </summary>
public class ScenesLogic
{
    public const string MenuScene = "Menu";
    public const string WorldMapScene = "WorldMap";
    public const string LevelScene = "Level";

    /// <summary>
    /// Leaves the level for the world map or the menu.
    /// </summary>
    public void QuitGame()
    {
        LoadWorldMapSceneOrMenu();
    }

    public void LoadMenu()
    {
        SceneManager.LoadScene(MenuScene);
    }

    public void LoadWorldMapSceneOrMenu()
    {
        SceneManager.LoadScene(The.config.scenes.Contains(WorldMapScene) ? WorldMapScene : MenuScene);
    }

    public void Replay()
    {
        LoadLevel(The.levelAbstract.levelParameters.campaign, The.levelAbstract.levelParameters.index);
    }

    /// <summary>
    /// The campaign's next level, or the world map or menu after its last.
    /// </summary>
    public void NextLevel()
    {
        LevelParameters current = The.levelAbstract.levelParameters;
        if (current.index + 1 < The.campaigns.GetLevelCount(current.campaign))
        {
            LoadLevel(current.campaign, current.index + 1);
        }
        else
        {
            LoadWorldMapSceneOrMenu();
        }
    }

    /// <summary>
    /// The first level without stars.
    /// </summary>
    public void LoadIncompletedLevel()
    {
        for (int i = 0; i < The.campaigns.GetLevelCount(Campaign.Normal); i++)
        {
            if (ProgressLogic.GetStars(Campaign.Normal, i) == 0)
            {
                LoadLevel(Campaign.Normal, i);
                return;
            }
        }
        LoadWorldMapSceneOrMenu();
    }

    /// <summary>
    /// Sets a fresh level and game logic for the level and loads the level scene.
    /// </summary>
    public void LoadLevel(Campaign campaign, int index)
    {
        LevelConfigTest level = new LevelConfigTest();
        level.id = campaign + "_" + index;
        level.version = The.config.levelsVersion;
        level.patchVersion = The.config.levelsPatchVersion;
        level.levelParameters = new LevelParameters();
        level.levelParameters.campaign = campaign;
        level.levelParameters.index = index;
        level.levelParameters.indexTotal = index + 1;
        level.levelParameters.levelType = campaign == Campaign.Bonus ? LevelType.BonusLevel : LevelType.Normal;
        level.firstCompletion = ProgressLogic.GetStars(campaign, index) == 0;
        The.levelAbstract = level;
        The.gameLogicAbstract = new GameLogicTest();
        SceneManager.LoadScene(LevelScene);
    }
}
