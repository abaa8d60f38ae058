using UnityEngine;

[System.Serializable]
public class StoryGameObjectsToSpawn
{
    public GameObject prefab;
    public Vector3 position;
    public float delayMS;
}


public class StoryManagerAbstract : MonoBehaviour
{
    public static StoryManagerAbstract instance;

    public StoryManagerAbstract()
    {
    }

    private void Awake()
    {
        // Every Awake overwrites the static reference, so if a second manager is loaded (for
        // example on reloading the first scene), the newest one wins and the older survives as an
        // unreferenced object.
        instance = this;
        // Moves the whole GameObject to the persistent scene, so the instance and its components
        // outlive scene loads.
        DontDestroyOnLoad(transform.gameObject);
    }

    /// <summary>
    /// Call this when player enters a new trigger.
    /// It checks if there are any story events that should now be triggered.
    /// </summary>
    public static void Trigger(StoryZone zone)
    {
        // Unity's overloaded bool check is false before Awake runs and after the object is
        // destroyed, so early or late calls are silently dropped.
        if (instance)
        {
            instance.CheckTriggers(zone);
        }
    }

    /// <summary>
    /// Returns true if there is a story object present in the zone given.
    /// Special note that a Talkable type shouldn't count for the purpose of this method:
    /// only gameobjects that represent triggers for the next phase, like picking up nectar, should count.
    /// </summary>
    /// <returns><c>true</c>, if gameobject player can interact with is present in zone, otherwise <c>false</c>.</returns>
    public static bool IsStoryEventPresent(StoryZone zone)
    {
        if (instance)
        {
            return instance.StoryEventPresent(zone);
        }
        // With no live manager, every zone reports no story event.
        return false;
    }

    /// <summary>
    /// The base does nothing; subclasses supply the story logic.
    /// </summary>
    protected virtual void CheckTriggers(StoryZone zone)
    {

    }

    /// <summary>
    /// Returns true if there is a story object present in the zone given.
    /// Special note that a Talkable type shouldn't count for the purpose of this method:
    /// only gameobjects that represent triggers for the next phase, like picking up nectar, should count.
    /// </summary>
    /// <returns><c>true</c>, if gameobject player can interact with is present in zone, otherwise <c>false</c>.</returns>
    protected virtual bool StoryEventPresent(StoryZone zone)
    {
        return false;
    }


}
