/*
 * Plays the AudioSource on this GameObject, looked up on each call.
 */
using UnityEngine;

public class GlitchPlayer : MonoBehaviour
{

    public void Play() {
        GetComponent<AudioSource>().Play();
    }
}
