/*
 * Holds the game's shared state in static fields. These are references to scene objects that other
 * scripts call through, plus flags and counters such as mood, warmth and busy. Reset_Game returns
 * the state fields to their starting values. Disable_Scene and Enable_Scene switch the colliders
 * of activeObjects off and on, so clicks on the scene are blocked while, for example,
 * Radiator.Adjust shows its knob.
 */
using UnityEngine;

public static class objectHelper 
{
	public static Guy guy;
	public static Door door;
	public static Phone phone;
	public static Knob knob;
	public static RadiatorKnob radiatorKnob;
	public static Lightbulb lightbulb;
	public static Computer computer;
	public static Character character;
	public static Bulb bulb;
	public static Monitor monitor;
	public static Radiator radiator;
	public static GameManager gameManager;
	public static AreYouSure areYouSure;
	public static FlickerManager flickerManager;
	public static Tooltip tooltip;
	public static bool start = true;
	public static bool busy;
	public static GameObject[] activeObjects;
	public static bool eventWaiting;
	public static float animationRate = 0.2f;
	public static bool afk = true;
	public static float mood = 1000;
	public static float warmth = 25;
	public static bool cold = true;
	public static bool going;
	public static float gameTimer;
	public static int eventN;
	public static int conversationN;
	public static bool extreme = false;
	/// <summary>
	/// Puts the game state back to the values it starts with, for a new game. soundHelper's flags
	/// are settings and stay.
	/// </summary>
	public static void Reset_Game()
	{
		// These values must match the field initializers above. The object references,
		// activeObjects and animationRate are left untouched.
		start = true;
		busy = false;
		eventWaiting = false;
		afk = true;
		mood = 1000;
		warmth = 25;
		cold = true;
		going = false;
		gameTimer = 0;
		eventN = 0;
		conversationN = 0;
		extreme = false;
		DialogueHelper.lightN = 0;
		DialogueHelper.paintingN = 0;
		DialogueHelper.socketN = 0;
	}
	public static void Disable_Scene()
	{
		// activeObjects must be assigned first, or the foreach throws. Only the first collider
		// found is switched, BoxCollider2D before CircleCollider2D, and objects with neither are
		// skipped.
		foreach (GameObject g in activeObjects) {
			if (g.GetComponent<BoxCollider2D>() != null){
				g.GetComponent<BoxCollider2D>().enabled = false;
			}
			else if(g.GetComponent<CircleCollider2D>() != null)
			{
				g.GetComponent<CircleCollider2D>().enabled = false;
			}
		}
	}

	public static void Enable_Scene()
	{
		foreach (GameObject g in activeObjects) {
			if (g.GetComponent<BoxCollider2D>() != null){
				g.GetComponent<BoxCollider2D>().enabled = true;
			}
			else if(g.GetComponent<CircleCollider2D>() != null)
			{
				g.GetComponent<CircleCollider2D>().enabled = true;
			}
		}
	}
}
