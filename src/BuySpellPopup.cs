/// <summary>
/// The purchase of one spell.
/// </summary>
public class BuySpellPopup : IngamePopup
{
    public UILabel spellName;
    internal SpellKind spellKind;

    /// <summary>
    /// Fills the library's copy with the spell and its localized name, then shows it; onClose runs
    /// only when it closes through Close.
    /// </summary>
    public static void ShowPopup(SpellKind spellKind, System.Action onClose = null)
    {
        BuySpellPopup popup = Preloaded<BuySpellPopup>(onClose);
        popup.spellKind = spellKind;
        popup.spellName.text = Localization.Get(spellKind.ToString());
        popup.StartAnimation();
    }
}
