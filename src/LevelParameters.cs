using System.Collections.Generic;

public class LevelParameters
{
    public Campaign campaign;
    public int index;
    /// <summary>
    /// The level's number as the player sees it, from 1.
    /// </summary>
    public int indexTotal;
    public LevelType levelType;
    public ActionAfterLevelKind actionAfterLevelKind;
    public List<Reward> rewards = new List<Reward>();
    public Race race;
}
