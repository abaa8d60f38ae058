/*
 * Button enabling and delayed actions for the UI. SetTimeout creates a UIUtils object on first
 * use, keeps it across scene loads and runs each delay as a coroutine on it, so timeouts outlive
 * the scene that set them.
 */
using System;
using System.Collections;
using UnityEngine;

public class UIUtils : MonoBehaviour
{
    static UIUtils host;

    public static void SetEnabled(UIButton button, bool enabled)
    {
        button.isEnabled = enabled;
    }

    /// <summary>
    /// Runs the action after the given milliseconds of engine time.
    /// </summary>
    public static void SetTimeout(Action action, int milliseconds, string name = null)
    {
        // The check also catches a host object destroyed since, creating a new one.
        if (!host)
        {
            host = new GameObject("UIUtils").AddComponent<UIUtils>();
            DontDestroyOnLoad(host.gameObject);
        }
        host.StartCoroutine(Timeout(action, milliseconds));
    }

    static IEnumerator Timeout(Action action, int milliseconds)
    {
        yield return new WaitForSeconds(milliseconds / 1000f);
        action();
    }
}
