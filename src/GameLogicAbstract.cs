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

    public abstract bool CanPopupsPauseGame();

    protected abstract void OnBoosterUsed(SpellKind spellKind);
}
