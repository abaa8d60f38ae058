using UnityEngine;

/// <summary>
/// The level's target, with a button that closes the popup it is in.
/// </summary>
[RequireComponent(typeof(UIGridScaler))]
public class WinConditionPanel : MonoBehaviour
{
    public UILabel targetText;
    public UIButton closeButton;

    /// <summary>
    /// True when the panel is there; the no-condition panel shows only when it is not.
    /// </summary>
    public static bool WinConditionPanelExists(WinConditionPanel panel, GameObject noWinConditionPanel)
    {
        NGUITools.SetActive(noWinConditionPanel, panel == null);
        return panel != null;
    }

    public void SetCurrentLevel(LevelConfigAbstract level)
    {
        targetText.text = level.GetFullTargetText();
    }

    public void SetCloseAction(System.Action close)
    {
        EventDelegate.Set(closeButton.onClick, close.Invoke);
    }

    public void StartAnimation()
    {
        GetComponent<UIGridScaler>().Reposition();
    }
}
