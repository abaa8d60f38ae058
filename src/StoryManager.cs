using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The story: entering a zone the first time spawns its objects in it, at their positions, after their delays.
/// </summary>
public class StoryManager : StoryManagerAbstract
{
    private readonly Dictionary<StoryZone, List<GameObject>> spawned = new Dictionary<StoryZone, List<GameObject>>();

    protected override void CheckTriggers(StoryZone zone)
    {
        if (spawned.ContainsKey(zone)) return;
        spawned[zone] = new List<GameObject>();
        foreach (StoryGameObjectsToSpawn toSpawn in zone.objectsToSpawn) StartCoroutine(Spawn(zone, toSpawn));
    }

    IEnumerator Spawn(StoryZone zone, StoryGameObjectsToSpawn toSpawn)
    {
        yield return new WaitForSeconds(toSpawn.delayMS / 1000f);
        GameObject go = Instantiate(toSpawn.prefab, zone.transform);
        go.transform.localPosition = toSpawn.position;
        spawned[zone].Add(go);
    }

    /// <summary>
    /// True while an object spawned for the zone is still there.
    /// </summary>
    protected override bool StoryEventPresent(StoryZone zone)
    {
        List<GameObject> objects;
        return spawned.TryGetValue(zone, out objects) && objects.Exists(go => go != null);
    }
}
