/*
 * Sets a reward icon's sprite name and count label, each only when assigned.
 */
using UnityEngine;

public class RewardIcon : MonoBehaviour
{
    public UISprite icon;
    public UILabel count;

    public void Sync(string iconName, int amount)
    {
        if (icon != null)
        {
            icon.spriteName = iconName;
        }

        if (count != null)
        {
            count.text = amount.ToString();
        }
    }
}
