/*
 * Drives the key requirement panel for a locked level. Sync first lets the base class refresh,
 * then checks the level's key requirement. If it is met, the ask button is hidden and the shared
 * unlock button is shown. If not, the ask button opens a mass key request popup. Sync also fills
 * the price and key-count labels and rebuilds a short list of friends. Buying spends rubies at a
 * fixed unlock price, adds the remaining keys for the current level and unlocks it; if the spend
 * fails, the ruby shop opens instead.
 */
using System.Collections.Generic;
using UnityEngine;

public class LevelRequirementsButtonKeys : LevelRequirementsButton
{
    public UILabel keyAmount;
    public UIButton AskKeysButton;
    public UIButton BuyKeysButton;
    public UILabel PriceButton;
    [Required("Musc be inside popup (Can be created from prefab 'FriendSmallTempplate.prefab', that must be removed afterwards)")]
    public FriendButton friendScorePrefab;
    public GameObject friendListPanel;
    public UIGrid ButtonGrid;
    public int maxFriends = 3;
    /// <summary>
    /// Clones made by the previous AddFriends call. They are destroyed and cleared on each rebuild,
    /// so repeated syncs don't stack rows.
    /// </summary>
    private List<FriendButton> friendScores = new List<FriendButton>();


    public override void DisableButton()
    {
        Debug.Log("Hiding:" + AskKeysButton.name, AskKeysButton.gameObject);
        UIUtils.SetEnabled(AskKeysButton, false);
    }

    /// <summary>
    /// Rebuilds the friend rows under friendListPanel from Friends.ListFriendsKeys. It returns
    /// early with a warning if the template or panel is unassigned. The template itself is
    /// deactivated, so only clones show.
    /// </summary>
    private void AddFriends(int currentKeys, int neededKeys)
    {
        if (friendScorePrefab == null)
        {
            Debug.LogWarning("scorePrefab not set");
            return;
        }
        if (friendListPanel == null)
        {
            Debug.LogWarning("friendListPanel not set");
            return;
        }
        
        int actual = 0;
        int max = maxFriends;

        // When the player is still short of keys, one slot is dropped: maxFriends 3 with 2 of 3
        // keys shows at most 2 friends.
        if (currentKeys < neededKeys)
        {
            max--;
        }

        Debug.Log("Total friends with keys:" + Friends.ListFriendsKeys());
        Debug.Log("currentKeys:" + currentKeys + " neededKeys:" + neededKeys + " maxFriends:" + maxFriends);

        NGUITools.SetActive(friendScorePrefab.gameObject,false);
        foreach (FriendButton friendScore in friendScores) Destroy(friendScore.gameObject);
        friendScores.Clear();
        foreach (FriendInfo friend in Friends.ListFriendsKeys())
        {
            FriendButton friendScore = NGUITools.AddChild(friendListPanel, friendScorePrefab.gameObject).GetComponent<FriendButton>();
            NGUITools.SetActive(friendScore.gameObject, true);
            
            friendScore.SetFriendInfo(friend);
            friendScores.Add(friendScore);
            
            actual ++;
            // Checked after adding, so one friend is still shown when the list is non-empty and
            // max has fallen to zero. With maxFriends 1 and keys short, max is 0 and the loop
            // breaks after the first row.
            if (actual >= max) break;
        }


        // The grid is optional; repositioning lays out the new clones at once.
        if(ButtonGrid != null) ButtonGrid.ForceReposition();
    }
    public override void Sync(LevelConfigAbstract newCurrentLevelConfig)
    {
        base.Sync(newCurrentLevelConfig);

        if (BuyKeysButton != null)
        {
            // EventDelegate.Set replaces any earlier handler, so repeated Sync calls do not
            // register BuyKeys twice.
            EventDelegate.Set(BuyKeysButton.onClick, BuyKeys);
            // Buying is disabled when the level's requirements already fit as a whole, and enabled
            // otherwise.
            if (levelRequirements.Fits(newCurrentLevelConfig))
            {
                UIUtils.SetEnabled(BuyKeysButton,false);
            }
            else
            {
                UIUtils.SetEnabled(BuyKeysButton, true);
            }
        }

        if (levelRequirements.IsKeys())
        {
            if (levelRequirements.FitsKeys(newCurrentLevelConfig.levelParameters.campaign, newCurrentLevelConfig.levelParameters.index))
            {
                if (AskKeysButton != null)
                {
                    NGUITools.SetActive(AskKeysButton.gameObject, false);
                }
                ShowAndEnableUnlockButton();
            }
            else
            {
                if (AskKeysButton != null)
                {
                    EventDelegate.Set(AskKeysButton.onClick, AskKeys);
                }
                // Even when keys are short, the ask button is disabled rather than hidden if the
                // overall requirement check passes.
                if (levelRequirements.Fits(newCurrentLevelConfig))
                {
                    DisableButton();
                }
            } 

            PriceButton.text = GetKeysPrice().ToString();
            // Shows progress such as 2 of 3 keys through the localized format, then sizes the
            // friend list from the same numbers.
            int currentKeys = ProgressLogic.GetKeys(currentLevelConfig.levelParameters.campaign, currentLevelConfig.levelParameters.index);
            int neededKeys = levelRequirements.GetKeys();
            keyAmount.text = string.Format(Localization.Get("keyAmount"), currentKeys, neededKeys);
            AddFriends(currentKeys,neededKeys);
        }
        else
        {
            HideButton();
        }
    }

    private void AskKeys()
    {
        AskMassKeysPopup.ShowPopup(GiftType.UNLOCK);
    }


    private int GetKeysPrice()
    {
        return The.rubySetup.LevelUnlockPrice;
    }

    /// <summary>
    /// Remaining keys for the current level; BuyKeys grants exactly this count after the rubies are
    /// taken.
    /// </summary>
    private int NeededKeys()
    {
        return ProgressLogic.GetRemainingKeys(currentLevelConfig.levelParameters.campaign, currentLevelConfig.levelParameters.index);
    }


    /// <summary>
    /// Keys are added and the level unlocked only if the ruby consume succeeds; otherwise the shop
    /// opens focused on rubies.
    /// </summary>
    private void BuyKeys()
    {
        if (Wealth.Consume(WealthType.RUBIES, GetKeysPrice(), TransactionType.ConvertRubiesToKeys))
        {
            ProgressLogic.AddKeys(NeededKeys(), currentLevelConfig.levelParameters.campaign,
                currentLevelConfig.levelParameters.index);
            UnlockLevel();
        }
        else
        {
            PopupManager.OpenShop(ShopFocusType.Ruby);
        }
    }
}
