using UnityEngine;

public class Painting : MonoBehaviour {

	public Sprite highlighted;			// The sprite to use when highlighted.
	private Sprite normal;				// The default sprite for this gameObject.
	private bool mouseOver;				// True if the player has the mouse hovered over this gameObject.
	private SpriteRenderer spriteRenderer;	// Used to edit sprites.
	/// <summary>
	/// Speed and acceleration apply once per frame, not per second. After n frames the painting has
	/// dropped 0.05 * n(n-1)/2.
	/// </summary>
	private Vector3 speed = new Vector3(0, 0, 0);	// Used to simulate falling motion.
	private Vector3 accn = new Vector3(0f, -0.05f, 0f);	// Used to simulate falling motion.
	private bool fallen;				// Set while the object is on the floor.
	private float floorHeight = -1.65f;		// Used to simulate falling motion.
	private Vector3 startPosition;		// Used to place the object back on the wall.
	private bool falling;				// Used to simulate falling motion.
	public Sprite glitchSprite;					// The image to flash to while glitching.
	private bool glitching;						// Set while currently glitching.
	public float glitchStart = 1.2f;			// The ammount of time after the game starts to allow glitching.
	public float glitchPeriod = 4.4f;			// The ammount of time between glitches.
	private float glitchTimer;					// Records how long since last glitch.
	private float flickTime = 0.1f;				// The ammount of time to flash a glitch for.
	private bool flicking;						// Set while a glitch is being drawn.

	// Use this for initialization
	void Start () {
		spriteRenderer = GetComponent<SpriteRenderer>();
		normal = spriteRenderer.sprite;	// Gets the default sprite to start with.
		startPosition = transform.position;	// Gets the starting position.
	}

	// Update is called once per frame
	void Update () {
		// Glitch timing runs every frame, whatever the painting's state.
		Glitch_Check ();
		if (falling) {
			// It steps only while the next step stays above the floor. Otherwise it snaps to the
			// floor so it never goes below it.
			if (transform.position.y + speed.y > floorHeight) {
				transform.position += speed;
				speed += accn;
			}
			else {
				// It lands straight below its wall spot, keeping the start x and z.
				transform.position = new Vector3(startPosition.x, floorHeight, startPosition.z);
				falling = false;
				fallen = true;
				speed = new Vector3(0, 0, 0);
			}
		}

		// Picks up the painting if clicked.
		if (fallen && Input.GetMouseButtonDown(0) && mouseOver) {
			objectHelper.guy.WalkToPainting(this);
		}
	}

	// Starts the falling motion.
	public void Fall () {
		falling = true;
		// Each call costs 5 mood, even if the painting is already falling.
		objectHelper.mood -= 5;
	}

	// Puts the painting back to its default position and marks it as fallen/ not fallen apropriately.
	public void Put_Up () {
		// Besides the painting, this also frees the guy (busy) and turns him to face the screen.
		transform.position = startPosition;	// Puts the object back in its original possition.
		fallen = false;						// Registers the object as not fallen.
		objectHelper.guy.Set_Forward_Sprites();	// Puts the guy back facing the screen.
		objectHelper.busy = false;			// Unflags the guy as busy.
	}

	void OnMouseEnter() {
		if (fallen) {
			// The highlight is offered only while the painting is on the floor.
			spriteRenderer.sprite = highlighted;
		}
		mouseOver = true;
	}

	void OnMouseExit() {
		// Always restores the default sprite, which also ends any glitch frame early.
		spriteRenderer.sprite = normal;
		mouseOver = false;
	}

	void Glitch_Check () {
		// Once the game manager allows glitching, the flag stays set.
		if (!glitching && objectHelper.gameManager.Glitching(glitchStart)) {
			glitching = true;
		}
		// One shared timer: wait glitchPeriod, then flash for flickTime, so a cycle is 4.4 + 0.1 =
		// 4.5 s.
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
				spriteRenderer.sprite = normal;
				glitchTimer = 0;
				flicking = false;
			}
		}
	}


}
