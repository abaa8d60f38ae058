/// <summary>
/// Game logic where a loss runs the base handling and then shows the lose popup, whose follow-up
/// defaults to quitting the game; popups may pause play.
/// </summary>
public class GameLogicTest : GameLogicAbstract {
    public override void Lose(LostCondition lostCondition, System.Action afterLoseAction = null) {
        base.Lose(lostCondition, afterLoseAction);
        LoseLevelPopup.ShowPopup(lostCondition, afterLoseAction ?? The.scenesLogic.QuitGame);
    }

    public override bool CanPopupsPauseGame() {
        return true;
    }

    protected override void OnBoosterUsed(SpellKind spellKind) {
    }
}
