using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A grid that keeps its rows and lays them out buttonHeight apart.
/// </summary>
public class UIGridScaler : UIGrid
{
    public List<GameObject> objects = new List<GameObject>();
    public float buttonHeight = 100f;

    public void Add(GameObject row)
    {
        objects.Add(row);
    }

    /// <summary>
    /// Destroys the rows.
    /// </summary>
    public void Clear()
    {
        foreach (GameObject row in objects) Destroy(row);
        objects.Clear();
    }

    public void Reposition()
    {
        cellHeight = buttonHeight;
        ForceReposition();
    }
}
