// Stand-in for the NGUI toolkit's NGUITools, EventDelegate and Localization.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class NGUITools
{
    public static void SetActive(GameObject go, bool state)
    {
        if (go) go.SetActive(state);
    }

    public static void SetActiveSelf(GameObject go, bool state)
    {
        if (go) go.SetActive(state);
    }

    /// <summary>A copy of the prefab under the parent.</summary>
    public static GameObject AddChild(GameObject parent, GameObject prefab)
    {
        return Object.Instantiate(prefab, parent.transform);
    }
}

public class EventDelegate
{
    public delegate void Callback();

    readonly Callback callback;

    public EventDelegate(Callback callback)
    {
        this.callback = callback;
    }

    public static EventDelegate Set(List<EventDelegate> list, Callback callback)
    {
        list.Clear();
        return Add(list, callback);
    }

    public static EventDelegate Add(List<EventDelegate> list, Callback callback)
    {
        var d = new EventDelegate(callback);
        list.Add(d);
        return d;
    }

    /// <summary>Runs every delegate of the list: how a tap reaches a button's onClick.</summary>
    public static void Execute(List<EventDelegate> list)
    {
        foreach (var d in list.ToList()) d.callback();
    }
}

public static class Localization
{
    static Dictionary<string, string> texts;

    /// <summary>The text of the key from Resources/Localization.txt (lines "key,text"); an unknown key gives the key.</summary>
    public static string Get(string key)
    {
        if (texts == null)
        {
            texts = Resources.Load<TextAsset>("Localization").text.Split('\n')
                .Select(line => line.TrimEnd('\r').Split(new[] { ',' }, 2)).Where(p => p.Length == 2)
                .ToDictionary(p => p[0], p => p[1]);
        }
        return texts.TryGetValue(key, out var text) ? text : key;
    }
}
