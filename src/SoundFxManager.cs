using UnityEngine;

/// <summary>
/// The scene's sound effects.
/// </summary>
public class SoundFxManager : MonoBehaviour
{
    public static SoundFxManager instance;

    public AudioClip bonusReceived;

    void Awake()
    {
        instance = this;
    }
}
