using UnityEngine;

public class Lightbulb : MonoBehaviour {

	private SpriteRenderer spriteRenderer;			// For changing the palette.
	private SpriteRenderer lightSpriteRenderer;		// For disabling the light beneath.
	private Bulb bulb;								// For instantiating the new bulb.
	public Sprite offSprite;						// For drawing the lightbulb switched off.
	private Sprite onSprite;						// For drawing the lightbulb switched on.
	public Sprite highlighted;						// For drawing the lightbulb highlighted.
	private bool broken;							// Set while broken.
	private bool mouseOver;							// True while the player has the mouse over this object.
	private Sprite normal;							// The sprite to return to after glitching.
	public Sprite glitchSprite;						// The image to flash to while glitching.
	private bool glitching;							// Set while currently glitching.
	public float glitchStart = 1.0f;				// The ammount of time afte the game starts to allow glitching.
	public float glitchPeriod = 3.7f;				// The ammount of time between glitches.
	private float glitchTimer;						// Records how long since last glitch.
	private float flickTime = 0.1f;					// The ammount of time to flash a glitch for.
	private bool flicking;							// Set while a glitch is being drawn.

	// Use this for initialization
	void Start () {
		// Child order matters: child 0 is the light beneath, child 1 is the overlay shown only
		// while broken.
		lightSpriteRenderer = transform.GetChild(0).GetComponent<SpriteRenderer>();
		spriteRenderer = GetComponent<SpriteRenderer>();
		// The lit sprite is whatever the renderer shows at start, so Fix_Bulb restores the scene's
		// initial look.
		onSprite = spriteRenderer.sprite;
		normal = spriteRenderer.sprite;
	}

	void Update() {
		Glitch_Check();
		// Clicks do nothing unless the bulb is broken.
		if (mouseOver && broken && Input.GetMouseButtonDown(0)) {
			objectHelper.guy.WalkToLight(this);
		}
	}

	public void Break_Bulb () {
		lightSpriteRenderer.enabled = false;
		spriteRenderer.sprite = offSprite;
		broken = true;
		transform.GetChild(1).GetComponent<SpriteRenderer>().enabled = true;
		objectHelper.mood -= 20;
	}

	public void Change_Bulb () {
		objectHelper.Disable_Scene();
		// The replacement bulb always spawns at this fixed point, after the rest of the scene is
		// disabled.
		bulb = Instantiate(objectHelper.bulb, new Vector3(0f, 5.4f, 0f), new Quaternion());
		objectHelper.mood -= 15;
	}

	public void Fix_Bulb () {
		lightSpriteRenderer.enabled = true;
		spriteRenderer.sprite = onSprite;
		broken = false;
		transform.GetChild(1).GetComponent<SpriteRenderer>().enabled = false;
	}

	void OnMouseEnter () {
		if (broken) {
			spriteRenderer.sprite = highlighted;
		}
		mouseOver = true;
	}

	void OnMouseExit () {
		if (broken) {
			spriteRenderer.sprite = offSprite;
		}
		mouseOver = false;
	}

	void Glitch_Check () {
		// Once the game manager allows glitching, the flag stays set for good.
		if (!glitching && objectHelper.gameManager.Glitching(glitchStart)) {
			glitching = true;
		}
		// One timer serves both phases and resets at each switch: wait glitchPeriod, then flash
		// for flickTime, so one cycle is 3.7 + 0.1 = 3.8 s.
		if (glitching && !flicking) {
			glitchTimer += Time.deltaTime;
			if (glitchTimer >= glitchPeriod) {
				objectHelper.gameManager.glitchPlayer.Play();
				spriteRenderer.sprite = glitchSprite;
				glitchTimer = 0;
				flicking = true;
			}
		}
		else if (glitching && flicking) {
			glitchTimer += Time.deltaTime;
			if (glitchTimer >= flickTime) {
				// End the flicker on the sprite that matches the bulb's broken state.
				if (!broken) {
					spriteRenderer.sprite = normal;
				}
				else {
					spriteRenderer.sprite = offSprite;
				}
				glitchTimer = 0;
				flicking = false;
			}
		}
	}
}
