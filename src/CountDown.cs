using System;
using UnityEngine;

/// <summary>
/// Counts down on engine time, shows the time left and runs its sync action when it reaches zero.
/// </summary>
public class CountDown : MonoBehaviour
{
    public UILabel label;

    float endTime;
    float nextRefresh;
    int refreshMilliseconds;
    bool running;
    bool hideAtZero;
    Action syncAction;

    /// <summary>
    /// Starts from the given seconds; the label is refreshed every refreshMilliseconds (0: every frame).
    /// </summary>
    public void SetTimer(float seconds, int refreshMilliseconds, bool hideAtZero)
    {
        endTime = Time.time + seconds;
        nextRefresh = 0;
        running = seconds > 0;
        this.refreshMilliseconds = refreshMilliseconds;
        this.hideAtZero = hideAtZero;
        Show(seconds);
    }

    public void SetSyncAction(Action action)
    {
        syncAction = action;
    }

    void Update()
    {
        float left = Mathf.Max(0, endTime - Time.time);
        if (Time.time >= nextRefresh)
        {
            Show(left);
            nextRefresh = Time.time + refreshMilliseconds / 1000f;
        }
        if (running && left <= 0)
        {
            running = false;
            Show(0);
            if (hideAtZero) NGUITools.SetActive(label.gameObject, false);
            if (syncAction != null) syncAction();
        }
    }

    void Show(float seconds)
    {
        label.text = TimeSpan.FromSeconds(Math.Ceiling(seconds)).ToString(@"hh\:mm\:ss");
    }
}
