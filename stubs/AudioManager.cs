using UnityEngine;

/// <summary>
/// Stand-in for the audio add-on and the sound device, which are not here: it logs the clip it
/// would play.
/// </summary>
public static class AudioManager
{
    public static void PlayBGM(string name)
    {
        Debug.Log("[music] play " + name);
    }
}
