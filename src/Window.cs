/*
 * Flashes the window once the game manager reports glitching for glitchStart. After each
 * glitchPeriod it plays the glitch sound and shows glitchSprite, then restores normal after
 * flickTime.
 */
using UnityEngine;

public class Window : MonoBehaviour {

	public float glitchStart = 1.2f;
	public float glitchPeriod = 4.4f;
	private float flickTime = 0.1f;
	public Sprite glitchSprite;
	public Sprite normal;
	private bool glitching;
	private float glitchTimer;
	private bool flicking;
	private SpriteRenderer spriteRenderer;

	// Use this for initialization
	void Start () {
		spriteRenderer = GetComponent<SpriteRenderer> ();
		// normal is taken from the renderer's starting sprite, which replaces any value set on the
		// public field.
		normal = spriteRenderer.sprite;
	}
	
	// Update is called once per frame
	void Update () {
		Glitch_Check ();
	}

	private void Glitch_Check()
	{
		if (!glitching && objectHelper.gameManager.Glitching (glitchStart)) {
			glitching = true;		
		}
		if (glitching && !flicking) {
			glitchTimer += Time.deltaTime;
			if (glitchTimer >= glitchPeriod) {
				objectHelper.gameManager.glitchPlayer.Play();
				spriteRenderer.sprite = glitchSprite;
				glitchTimer = 0;
				flicking = true;
			}
		} else if (glitching && flicking) {
			glitchTimer += Time.deltaTime;
			if (glitchTimer >= flickTime) {
				spriteRenderer.sprite = normal;
				glitchTimer = 0;
				flicking = false;
			}
		}
	}
}
