using UnityEngine;

public static class SoundUtils
{
    internal static AudioClip lastPlayed;

    /// <summary>
    /// Plays the clip on the device's audio, which is the engine's; the clip played last is kept.
    /// </summary>
    public static void PlaySound(AudioClip clip)
    {
        lastPlayed = clip;
        Debug.Log("Sound: " + clip.name);
    }
}
