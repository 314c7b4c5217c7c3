using UnityEngine;

/// <summary>
/// Keeps the AudioSource on this GameObject muted while soundHelper's flag of its kind is set:
/// musicMuted for a music source, soundsMuted for every other.
/// </summary>
public class AudioMute : MonoBehaviour
{
    public bool music;

    // Awake runs before the source plays on awake, so a muted scene starts silent.
    void Awake()
    {
        Apply_Mute();
    }

    void Update()
    {
        Apply_Mute();
    }

    void Apply_Mute()
    {
        GetComponent<AudioSource>().mute = music ? soundHelper.musicMuted : soundHelper.soundsMuted;
    }
}
