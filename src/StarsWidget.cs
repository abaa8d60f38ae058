using System.Collections;
using UnityEngine;

/// <summary>
/// The stars a score earns on a level.
/// </summary>
public class StarsWidget : MonoBehaviour
{
    public UISprite star1;
    public UISprite star2;
    public UISprite star3;

    internal int stars;

    public void SetLevelConfig(LevelConfigAbstract level, int score)
    {
        stars = level.GetStarsFor(score);
        Show(stars);
    }

    /// <summary>
    /// Shows the earned stars again, one after another.
    /// </summary>
    public void StartAnimation()
    {
        Show(0);
        StartCoroutine(Animate());
    }

    IEnumerator Animate()
    {
        for (int shown = 1; shown <= stars; shown++)
        {
            yield return new WaitForSeconds(0.3f);
            Show(shown);
        }
    }

    void Show(int count)
    {
        UISprite[] all = { star1, star2, star3 };
        for (int i = 0; i < all.Length; i++) all[i].spriteName = i < count ? "StarFull" : "StarEmpty";
    }
}
