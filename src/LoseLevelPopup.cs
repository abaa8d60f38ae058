/// <summary>
/// Shown when a level is lost, with the level's text for the loss; closing it runs the given action.
/// </summary>
public class LoseLevelPopup : IngamePopup
{
    public UILabel text;

    public static void ShowPopup(LostCondition lostCondition, System.Action onClose = null)
    {
        LoseLevelPopup popup = Preloaded<LoseLevelPopup>(onClose);
        popup.text.text = The.levelAbstract.GetLostTargetText(lostCondition);
        popup.StartAnimation();
    }
}
