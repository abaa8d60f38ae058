/*
 * Base for buttons that show a locked level's requirements. Sync stores the level and looks up its
 * requirements, and subclasses build on that state. Pressing the unlock button marks the level
 * unlocked in saved progress and calls Sync again with the same level, so an override refreshes
 * against the new state.
 */
using UnityEngine;

/// <summary>
/// Base of the buttons that show one kind of a locked level's requirements, with the unlock button.
/// </summary>
public abstract class LevelRequirementsButton : MonoBehaviour
{
    public UIButton unlockButton;

    protected LevelConfigAbstract currentLevelConfig;
    protected LevelRequirements levelRequirements;

    public abstract void DisableButton();

    public virtual void Sync(LevelConfigAbstract newCurrentLevelConfig)
    {
        currentLevelConfig = newCurrentLevelConfig;
        levelRequirements = CampaignConfig.GetRequirements(newCurrentLevelConfig.levelParameters.campaign, newCurrentLevelConfig.levelParameters.index);
    }

    protected void ShowAndEnableUnlockButton()
    {
        NGUITools.SetActive(unlockButton.gameObject, true);
        UIUtils.SetEnabled(unlockButton, true);
        // EventDelegate.Set replaces the click handlers, so repeated calls leave a single
        // UnlockLevel handler.
        EventDelegate.Set(unlockButton.onClick, UnlockLevel);
    }

    protected void DisableUnlockButton()
    {
        UIUtils.SetEnabled(unlockButton, false);
    }

    protected void HideButton()
    {
        NGUITools.SetActive(gameObject, false);
    }

    protected void UnlockLevel()
    {
        ProgressLogic.UnlockLevel(currentLevelConfig.levelParameters.campaign, currentLevelConfig.levelParameters.index);
        ReSync();
    }

    protected void ReSync()
    {
        Sync(currentLevelConfig);
    }
}
