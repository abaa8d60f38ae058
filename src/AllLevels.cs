using UnityEngine;

/// <summary>
/// The prefab that holds the levels' assets.
/// </summary>
public class AllLevels : MonoBehaviour
{
}
