/*
 * Shows the tutorial objects that match a spell kind and hides the rest, remembering the last
 * matching index. ShowTutorialInt uses that index to step to the next entry, wrapping to zero.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

[Serializable]
public class TutorialObject
{
	public SpellKind spellKind;
	public GameObject go;
}

public class SpellPopupTutorial : MonoBehaviour {

	public List<TutorialObject> tutorials = new List<TutorialObject>();
	private int activeId = 0;

	public void ShowTutorial(SpellKind spellKind) {
		int index = 0;
		activeId = 0;
		foreach (TutorialObject tutorialObject in tutorials) {
			if (tutorialObject.spellKind == spellKind) {
				activeId = index;
				NGUITools.SetActive(tutorialObject.go, true);
			} else {
				NGUITools.SetActive(tutorialObject.go, false);
			}
			index++;
		}
	}

	public void ShowTutorialInt() {
		activeId ++;
		if (activeId >= tutorials.Count) {
			activeId = 0;
		}
		ShowTutorial(tutorials[activeId].spellKind);
	}

	public void DisableAll() {
		// If no entry uses SpellKind.None, everything is hidden and activeId stays 0, so the next
		// cycle shows entry 1; with three entries and activeId 2, it wraps to 0.
		ShowTutorial(SpellKind.None);
	}
}
