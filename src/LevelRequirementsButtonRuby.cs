/*
 * Ruby requirement variant of the level requirements panel. Once the ruby requirement is met, Sync
 * hides the buy button and shows the shared unlock button; otherwise the buy button routes to the
 * ruby shop. It formats the labels with the player's current rubies and the amount needed, and
 * hides itself when the level has no ruby requirement.
 */
using UnityEngine;

public class LevelRequirementsButtonRuby : LevelRequirementsButton
{
    public UILabel rubyPanelName;
    public UILabel rubyPanelDescr;

    public UIButton RubyButton;


    public override void DisableButton()
    {
        Debug.Log("Hiding:" + RubyButton.name, RubyButton.gameObject);
        UIUtils.SetEnabled(RubyButton, false);
    }

    public override void Sync(LevelConfigAbstract newCurrentLevelConfig)
    {
        base.Sync(newCurrentLevelConfig);

        if (levelRequirements.IsRuby())
        {
            if (levelRequirements.FitsRuby())
            {
                //disable buy button
                if (RubyButton != null)
                {
                    NGUITools.SetActive(RubyButton.gameObject, false);
                }
                ShowAndEnableUnlockButton();
            }
            else
            {
                if (RubyButton != null)
                {
                    EventDelegate.Set(RubyButton.onClick, Buy);
                }
                // If the level's requirements fit as a whole, the buy button is disabled while
                // staying visible.
                if (levelRequirements.Fits(newCurrentLevelConfig))
                {
                    DisableButton();
                }

            }

            // Takes two arguments, current rubies then required rubies; the description takes only
            // the required amount.
            rubyPanelName.text = string.Format(Localization.Get("rubyPanelName"), Wealth.Get(WealthType.RUBIES), levelRequirements.GetRuby());
            rubyPanelDescr.text = string.Format(Localization.Get("rubyPanelDescr"), levelRequirements.GetRuby());
        }
        else
        {

            HideButton();
        }
    }


    void Buy()
    {
        PopupManager.OpenShop(ShopFocusType.Ruby);
    }

}
