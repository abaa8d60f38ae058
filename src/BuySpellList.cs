/*
 * Builds one button per available spell by cloning a hidden template into a grid. Each button's
 * labels show the localized spell name. A click opens that spell's purchase popup and then calls
 * onSelected. Init can run again, since it first destroys the buttons it made before.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The spells that the project settings make available; tapping one opens its purchase.
/// </summary>
public class BuySpellList : MonoBehaviour
{
    public UIButton spellButton;
    public UIGrid grid;

    private readonly List<GameObject> buttons = new List<GameObject>();

    public void Init(Action onSelected)
    {
        foreach (GameObject button in buttons) Destroy(button);
        buttons.Clear();
        NGUITools.SetActive(spellButton.gameObject, false);
        foreach (SpellAvailability spell in The.config.avaibleSpells)
        {
            if (!spell.available) continue;
            // Each click lambda captures this iteration's spell kind.
            SpellKind spellKind = spell.spellKind;
            GameObject button = NGUITools.AddChild(grid.gameObject, spellButton.gameObject);
            button.name = spellKind.ToString();
            foreach (UILabel label in button.GetComponentsInChildren<UILabel>(true)) label.text = Localization.Get(button.name);
            EventDelegate.Set(button.GetComponent<UIButton>().onClick, () =>
            {
                BuySpellPopup.ShowPopup(spellKind);
                onSelected();
            });
            NGUITools.SetActive(button, true);
            buttons.Add(button);
        }
        grid.ForceReposition();
    }
}
