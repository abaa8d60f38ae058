/*
 * Sets up a popup library holding blank mission and win popups, then advances the engine and loads
 * a level. It shows the mission popup, then wins with a score of 250. After each stage it prints
 * the non-empty labels of every popup listed as shown. Finally it clicks the win popup's Next
 * button through its onClick delegates and prints the resulting scene and level number.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The engine's part: builds the first scene, runs the engine loop and does what a level's scene does at its
/// start and end, printing what each popup shows.
/// </summary>
public static class Program
{
    public static void Main()
    {
        new GameObject("Common").AddComponent<CommonScript>();
        PrefabLibrary library = new GameObject("Popups").AddComponent<PrefabLibrary>();
        MissionTutorialPopup mission = Prefab.Blank<MissionTutorialPopup>();
        mission.closeTimeout = 3000;
        library.popups.Add(mission);
        library.popups.Add(Prefab.Blank<WinLevelPopup>());
        Engine.Run(0.1f);

        The.scenesLogic.LoadIncompletedLevel();
        MissionTutorialPopup.ShowPopup(The.levelAbstract, () => Console.WriteLine("Mission popup closed itself"));
        PrintShownPopups();
        Engine.Run(3.1f);

        The.gameLogicAbstract.score = 250;
        // Win turns the score into stars with GetStarsFor, stores them only if they beat the
        // stored count, then shows the win popup.
        The.gameLogicAbstract.Win();
        Engine.Run(5f);
        PrintShownPopups();

        WinLevelPopup win = (WinLevelPopup)PrefabLibrary.GetPreloadedPopup(typeof(WinLevelPopup));
        EventDelegate.Execute(win.NextButton.onClick);
        Console.WriteLine("Next loads scene " + SceneManager.GetActiveScene().name + ": level " + The.levelAbstract.levelParameters.indexTotal);
    }

    static void PrintShownPopups()
    {
        foreach (IngamePopupGeneral popup in IngamePopupGeneral.popups)
        {
            Console.WriteLine(popup.GetType().Name + " shows:");
            foreach (UILabel label in popup.GetComponentsInChildren<UILabel>())
            {
                if (label.text != string.Empty) Console.WriteLine("  " + label.name + ": " + label.text);
            }
        }
    }
}
