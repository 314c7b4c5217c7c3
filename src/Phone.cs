/*
 * Drives the phone prop. While it rings, it loops its ring animation and plays its audio, and a
 * click sends objectHelper.guy to it. Answer stops the ring and starts, in dialogueSystem, the
 * conversation number that Ring stored, so Ring has to come first. Separately, once the game
 * manager reports glitching for glitchStart, the sprite flashes glitchSprite at intervals.
 */
using UnityEngine;

public class Phone : MonoBehaviour {

	private bool ringing;
	private SpriteRenderer spriteRenderer;
	private bool mouseOver;
	public Sprite highlighted;
	public Sprite[] sprites;
	public Sprite[] spritesHighlighted;
	private float timer;
	private int frame;
	private int conversationN;
	public DialogueSystem dialogueSystem;
	private AudioSource audioSource;
	public float glitchStart = 1.2f;
	public float glitchPeriod = 4.4f;
	private float flickTime = 0.1f;
	public Sprite glitchSprite;
	public Sprite normal;
	private bool glitching;
	private float glitchTimer;
	private bool flicking;

	// Use this for initialization
	void Start () {
		spriteRenderer = GetComponent<SpriteRenderer> ();
		audioSource = GetComponent<AudioSource> ();
	}
	
	// Update is called once per frame
	void Update () {
		Glitch_Check ();
		if (Input.GetMouseButtonDown (0) && mouseOver && ringing) {
			objectHelper.guy.WalkToPhone (this);
		}
		if (ringing) {
			timer += Time.deltaTime;
			// Steps one frame every animationRate seconds (0.2 by default) and wraps to 0 at
			// sprites.Length, so spritesHighlighted needs at least as many entries. This runs
			// after Glitch_Check, so a frame step replaces any glitch sprite on screen.
			if (timer > objectHelper.animationRate) {
				frame ++;
				if(frame == sprites.Length){
					frame = 0;
				}
			
				if(mouseOver){
					spriteRenderer.sprite = spritesHighlighted[frame];
				}else{
					spriteRenderer.sprite = sprites[frame];
				}
				timer = 0;
			}
		}
	}

	public void Ring(int N)
	{
		ringing = true;
		// Each ring costs 10 mood.
		objectHelper.mood -= 10.0f;
		conversationN = N;
		audioSource.Play ();
	}

	public void Answer()
	{
		ringing = false;
		audioSource.Stop ();
		frame = 0;
		spriteRenderer.sprite = sprites[0];
		timer = 0;
		dialogueSystem.Setup_Conversation (conversationN);
	}

	void OnMouseEnter()
	{
	
		if (!objectHelper.busy && ringing) {
			spriteRenderer.sprite = spritesHighlighted[frame];

		}
		mouseOver = true;
	}
	
	
	void OnMouseExit()
	{
		
		spriteRenderer.sprite = sprites[frame];
		mouseOver = false;
	}

	public bool Clicked()
	{
		if (mouseOver && Input.GetMouseButtonDown (0)) {
			return true;		
		}
		return false;
	}

	private void Glitch_Check()
	{
		if (!glitching && objectHelper.gameManager.Glitching (glitchStart)) {
			glitching = true;		
		}
		if (glitching && !flicking) {
			glitchTimer += Time.deltaTime;
			// With the defaults, glitchSprite shows at 4.4 s and normal returns at 4.5 s. The next
			// flash comes at 8.9 s, because glitchTimer restarts at each switch.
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
