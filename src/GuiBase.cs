/// <summary>
/// Tells the resource listeners, the counters on screen, that a resource changed.
/// </summary>
public static class GuiBase
{
    public static event System.Action<ResourceType, string> resourceListeners;

    public static void UpdateResourceListeners(ResourceType resourceType, string reason)
    {
        if (resourceListeners != null) resourceListeners(resourceType, reason);
    }
}
