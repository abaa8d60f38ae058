using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A place of the story, with the objects that appear when the player enters it.
/// </summary>
public class StoryZone : MonoBehaviour
{
    public List<StoryGameObjectsToSpawn> objectsToSpawn = new List<StoryGameObjectsToSpawn>();
}
