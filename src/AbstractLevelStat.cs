/*
 * Records a level's id, version numbers and campaign position, copied from a level config when one
 * is given.
 */
using UnityEngine;
using LitJson;

/// <summary>
/// Stats for main any game level.
/// </summary>
public class AbstractLevelStat : GameStat
{
	public string levelid;
	public Campaign campaign;
	public int index;
	public int indexTotal;
	public int version;
	public int patchVersion;

    public AbstractLevelStat()
    {
    }

	public AbstractLevelStat(LevelConfigAbstract level)
	{
		// A null level leaves every field at its default, as the parameterless constructor does.
		if (level != null)
		{
			this.levelid = level.id;
			this.version = level.version;
			this.patchVersion = level.patchVersion;
			// Without level parameters, campaign, index and indexTotal keep their defaults, while
			// the id and versions are still copied.
			if (level.levelParameters != null)
			{
				this.campaign = level.levelParameters.campaign;
				this.index = level.levelParameters.index;
				this.indexTotal = level.levelParameters.indexTotal;
			}
		}
	}
}
