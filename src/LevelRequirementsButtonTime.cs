/*
 * Time requirement variant of the level requirements panel. It shows the unlock button when the
 * wait is over, and otherwise runs a countdown that can call ReSync. The panel hides itself when
 * the level has no time requirement.
 */
using UnityEngine;

public class LevelRequirementsButtonTime : LevelRequirementsButton
{
    public CountDown timeCountdown;
	/// <summary>
	/// Has no action button of its own; Sync enables or disables the unlock button directly.
	/// </summary>
	public override void DisableButton()
	{
	
	}

    public override void Sync(LevelConfigAbstract newCurrentLevelConfig)
	{
        base.Sync(newCurrentLevelConfig);

        if (levelRequirements.IsTime())
        {
            if (levelRequirements.FitsTime(newCurrentLevelConfig.levelParameters.campaign, newCurrentLevelConfig.levelParameters.index))
            {
                // Zeroes the countdown, since the wait has already passed.
                timeCountdown.SetTimer(0,1000, false);
                ShowAndEnableUnlockButton();
            }
            else
            {
                DisableUnlockButton();
                // Remaining time is the unlock time minus the current Unix time, clamped at zero.
                // Unlock at 1000 and now 940 gives 60. ReSync is set as the countdown's sync
                // action.
                timeCountdown.SetTimer(Mathf.Max(0, levelRequirements.GetTime(currentLevelConfig.levelParameters.campaign, currentLevelConfig.levelParameters.index) - Utils.GetUnixTime()), 0, false);
                timeCountdown.SetSyncAction(ReSync);
                if (levelRequirements.Fits(newCurrentLevelConfig))
                {
                    DisableButton();
                }
            }
        }
        else
        {
            HideButton();
        }
        
    }

}
