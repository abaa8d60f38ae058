/*
 * At start, shows the current level's rewards. Several rewards become grid icons cloned from
 * iconPrefab, with the single icon and description hidden. Exactly one reward fills the header,
 * description, icon and count directly. No rewards hides the whole panel. Nothing happens when
 * there is no current level.
 */
using UnityEngine;

public class RewardPanel : MonoBehaviour 
{
    public UILabel header;
    public UILabel description;
    public GameObject grid;
    public GameObject iconPrefab;
    public UISprite singleIcon;
    public UILabel singleCount;

    void Start ()
    {
        LevelConfigAbstract level = The.levelAbstract;
        if (level != null)
        {
            if (level.levelParameters.rewards.Count > 1)
            {
                singleIcon.transform.gameObject.SetActive(false);
                description.transform.gameObject.SetActive(false);

                foreach (var reward in level.levelParameters.rewards)
                {
                    var icon = NGUITools.AddChild(grid, iconPrefab).GetComponent<RewardIcon>();
                    icon.Sync(RewardHelper.GetRewardSpriteName(reward), reward.amount);
                }

                // The grid must carry a UIGridScaler; Reposition lays out the icons just added.
                grid.GetComponent<UIGridScaler>().Reposition();
            }
            else if(level.levelParameters.rewards.Count == 1)
            {
                var reward = level.levelParameters.rewards[0];

                if (header != null)
                {
                    // The same name helper is called with false for the header and with true for
                    // the description.
                    header.text = RewardHelper.GetRewardName(new BonusResponse(reward), false);
                }

                if (description != null)
                {
                    description.text = RewardHelper.GetRewardName(new BonusResponse(reward), true);
                }

                if (singleIcon != null)
                {
                    singleIcon.spriteName = RewardHelper.GetRewardSpriteName(reward);
                }

                if (singleCount != null)
                {
                    singleCount.text = reward.amount.ToString();
                }
            }
            else
            {
                transform.gameObject.SetActive(false);
            }


        }
    }
}
