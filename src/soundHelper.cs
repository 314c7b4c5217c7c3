/*
 * Holds the sound and music mute settings. Each Switch method flips its flag, and Reset_Game
 * leaves both alone.
 */
using UnityEngine;

public static class soundHelper {

	public static bool soundsMuted = false;
	public static bool musicMuted = false;

	public static void Switch_Music_Mute()
	{
		if (musicMuted) {
			musicMuted = false;
		} else {
			musicMuted = true;
		}
	}
	public static void Switch_Sounds_Mute()
	{
		if (soundsMuted) {
			soundsMuted = false;
		} else {
			soundsMuted = true;
		}
	}
}
