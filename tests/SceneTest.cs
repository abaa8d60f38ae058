using System;
using System.Linq;
using Services;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts each test on a fresh first scene: a CommonScript, and a PrefabLibrary with a blank prefab of every popup.
/// </summary>
public abstract class SceneTest
{
    protected readonly PrefabLibrary library;

    protected SceneTest()
    {
        Engine.Reset();
        The.levelAbstract = null;
        The.gameLogicAbstract = null;
        UnityAdManager.instance = null;
        GlobalSetup.bot = false;
        GameServer.promoCodes.Clear();
        GameServer.gifts.Clear();
        GameServer.rejections.Clear();
        GameServer.keySenders.Clear();
        Store.paying = false;
        Store.asked.Clear();
        SignIn.uid = null;
        SignIn.friends.Clear();
        Analytics.events.Clear();
        Leaderboards.shown.Clear();
        Sharing.shared.Clear();
        CrossPromotion.offerChecks = 0;
        new GameObject("Common").AddComponent<CommonScript>();
        library = new GameObject("Library").AddComponent<PrefabLibrary>();
        foreach (Type type in typeof(IngamePopup).Assembly.GetTypes().Where(t => typeof(IngamePopup).IsAssignableFrom(t)))
        {
            library.popups.Add((IngamePopup)Prefab.Blank(type));
        }
    }

    protected void Remove<T>()
    {
        library.popups.RemoveAll(p => p.GetType() == typeof(T));
    }

    protected T PrefabOf<T>() where T : IngamePopup
    {
        return (T)library.popups.Find(p => p.GetType() == typeof(T));
    }

    protected static T Shown<T>() where T : IngamePopup
    {
        return IngamePopupGeneral.popups.OfType<T>().FirstOrDefault(p => p.GetType() == typeof(T));
    }

    protected static void Tap(UIButton button)
    {
        EventDelegate.Execute(button.onClick);
    }

    /// <summary>
    /// Plays the level and wins it with the score.
    /// </summary>
    protected static void WinLevel(Campaign campaign, int index, float score = 250)
    {
        The.scenesLogic.LoadLevel(campaign, index);
        The.gameLogicAbstract.score = score;
        The.gameLogicAbstract.Win();
    }

    /// <summary>
    /// Signs in with two friends on the partner network.
    /// </summary>
    protected static void SignInWithFriends()
    {
        SignIn.friends["f1"] = "Ann";
        SignIn.friends["f2"] = "Bob";
        Auth.Login(null);
    }
}
