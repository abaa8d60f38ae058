/// <summary>
/// The rules of a level being played.
/// </summary>
public abstract class GameLogicAbstract
{
    public float score;

    /// <summary>
    /// Records the loss; the subclass shows what follows and runs afterLoseAction.
    /// </summary>
    public virtual void Lose(LostCondition lostCondition, System.Action afterLoseAction = null)
    {
        StatisticCollector.SendEventHit("Levels", The.levelAbstract.levelParameters.indexTotal.ToString(), lostCondition.ToString(), 0);
    }

    /// <summary>
    /// Records the stars the score earns on the level, when more than already recorded, and shows the win.
    /// </summary>
    public virtual void Win()
    {
        int stars = The.levelAbstract.GetStarsFor((int)score);
        if (stars > ProgressLogic.GetStars(The.levelAbstract)) ProgressLogic.SetStars(The.levelAbstract, stars);
        WinLevelPopup.ShowPopup();
    }

    public abstract bool CanPopupsPauseGame();

    protected abstract void OnBoosterUsed(SpellKind spellKind);
}
