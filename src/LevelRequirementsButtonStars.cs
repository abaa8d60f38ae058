/*
 * Star requirement variant of the level requirements panel. Once enough stars are collected, Sync
 * hides the stars button and shows the shared unlock button. Otherwise the button loads the first
 * incomplete level so the player can earn more stars. The labels compare total stars with the
 * required count, and the panel hides itself when the level has no star requirement.
 */
using UnityEngine;

public class LevelRequirementsButtonStars : LevelRequirementsButton
{
	public UILabel starPanelName;
	public UILabel starPanelDescr;

    public UIButton StarsButton;

    public override void DisableButton()
    {
        Debug.Log("Hiding:" + StarsButton.name, StarsButton.gameObject);
        UIUtils.SetEnabled(StarsButton, false);
    }

    public override void Sync(LevelConfigAbstract newCurrentLevelConfig)
	{
        base.Sync(newCurrentLevelConfig);
	
		if (levelRequirements.IsStars())
		{
            if (levelRequirements.FitsStars())
            {
                if (StarsButton != null)
                {
                    NGUITools.SetActive(StarsButton.gameObject, false);
                }
                ShowAndEnableUnlockButton();
            }
            else
            {
                //go to first incomplete level
                if (StarsButton != null)
                {
                    // The handler is replaced on each Sync, so only one load is triggered per
                    // click.
                    EventDelegate.Set(StarsButton.onClick, () =>
                    {
                        Debug.Log("Loading first incomplete level - earn more stars!");
                        The.scenesLogic.LoadIncompletedLevel();
                    });
                }

                // If the level's requirements fit as a whole, the button is disabled instead of
                // sending the player away.
                if (levelRequirements.Fits(newCurrentLevelConfig))
                {
                    DisableButton();
                }
            }

		    int totalStars = ProgressLogic.GetTotalStars();
		    int neededStars = levelRequirements.GetStars();
		    // Picks the label format: 12 of 15 stars uses starsPanelName, and 15 or more of 15
		    // uses starsPanelNameDone. Both formats get the same two numbers.
		    if (totalStars < neededStars)
		    {
		        starPanelName.text = string.Format(Localization.Get("starsPanelName"), totalStars, neededStars);
		    }
		    else
		    {
                starPanelName.text = string.Format(Localization.Get("starsPanelNameDone"), totalStars, neededStars);
            }

		    starPanelDescr.text = string.Format(Localization.Get("starsPanelDescr"), neededStars);
		}
		else
		{
            
            HideButton();
        }
	}
}
