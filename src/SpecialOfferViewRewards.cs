/*
 * Builds the reward list for a special offer: each reward in the given offer becomes an entry
 * cloned from a template into a grid panel, followed by one extra no-ads entry, and the grid is
 * then laid out.
 */
using System;
using BM;
using BM.UI;
using Firebase.Analytics;
using Firebase.Messaging;
using UnityEngine;
using Random = UnityEngine.Random;

public class SpecialOfferViewRewards : MonoBehaviour {
    [Required]
    public OfferRewardEntry offerRewardEntryPrefab;

    [Required]
    public UIGridScaler panel;

    internal void InitOfferData(OfferData activeOffer)
    {
        panel.Clear();
        // The template itself stays hidden; each clone is activated separately after it is added
        // to the panel.
        NGUITools.SetActiveSelf(offerRewardEntryPrefab.gameObject, false);
        foreach (var reward in activeOffer.rewards)
        {
            OfferRewardEntry rewardView = NGUITools
                .AddChild(panel.gameObject, offerRewardEntryPrefab.gameObject)
                .GetComponent<OfferRewardEntry>();
            rewardView.SetReward(reward);
            panel.Add(rewardView.gameObject);
            NGUITools.SetActiveSelf(rewardView.gameObject, true);
        }

        // The no-ads entry is always appended after the offer's rewards, even when the offer lists
        // none.
        var noads = new Reward() { rewardType = RewardType.NOADS};
        OfferRewardEntry noadsView = NGUITools
                .AddChild(panel.gameObject, offerRewardEntryPrefab.gameObject)
                .GetComponent<OfferRewardEntry>();
        noadsView.SetReward(noads);
        panel.Add(noadsView.gameObject);
        NGUITools.SetActiveSelf(noadsView.gameObject, true);
        // Layout runs once, after every entry has been added.
        panel.Reposition();
    }
}
