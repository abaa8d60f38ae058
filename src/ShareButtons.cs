/*
 * Adds a ShareButtons component to a parent, keeps up to four buttons and wires each non-null one
 * to the same share action. Any of the four may be null and is then skipped.
 */
using System;
using UnityEngine;

/// <summary>
/// The share buttons of a popup; each shares.
/// </summary>
public class ShareButtons : MonoBehaviour
{
    public UIButton shareButton;
    public UIButton facebookButton;
    public UIButton okButton;
    public UIButton googleButton;

    public static ShareButtons Generate(GameObject parent, UIButton shareButton, Action share, UIButton facebookButton, UIButton okButton, UIButton googleButton)
    {
        ShareButtons buttons = parent.AddComponent<ShareButtons>();
        buttons.shareButton = shareButton;
        buttons.facebookButton = facebookButton;
        buttons.okButton = okButton;
        buttons.googleButton = googleButton;
        buttons.SyncShareButton(share);
        return buttons;
    }

    public void SyncShareButton(Action share)
    {
        foreach (UIButton button in new[] { shareButton, facebookButton, okButton, googleButton })
        {
            // Set replaces the button's click handlers, so calling SyncShareButton again swaps the
            // action instead of adding one.
            if (button != null) EventDelegate.Set(button.onClick, share.Invoke);
        }
    }
}
