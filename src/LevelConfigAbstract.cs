using System.Collections.Generic;

/// <summary>
/// A level: its identity, its parameters and what each kind of level says of its targets.
/// </summary>
public abstract class LevelConfigAbstract
{
    public string id;
    public int version;
    public int patchVersion;
    public LevelParameters levelParameters;
    /// <summary>
    /// True while the level has never been completed.
    /// </summary>
    public bool firstCompletion;

    public Race GetRace()
    {
        return levelParameters.race;
    }

    /// <summary>
    /// The stars a score earns: one for each star count whose needed score it reaches.
    /// </summary>
    public int GetStarsFor(int score)
    {
        int stars = 0;
        while (stars < 3 && score >= GetNeededScoreFor(stars + 1)) stars++;
        return stars;
    }

    public abstract int GetNeededScoreFor(int stars);
    public abstract string GetLostTargetText(LostCondition lostCondition);
    public abstract string GetShortTargetText();
    public abstract string GetFullTargetText();
    public abstract string Serialize();
    public abstract string GetStructureHash();
    public abstract string GetFullHash();
    public abstract IEnumerable<MechanicKind> ListMechanics();
}
