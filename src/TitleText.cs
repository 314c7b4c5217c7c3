/*
 * Makes the title flicker until the title manager is timed. At random 4 to 7 second intervals it
 * shows a random glitch sprite and plays a random clip, then restores sprites[0] after flickTime.
 */
using UnityEngine;

public class TitleText : MonoBehaviour {

	private float glitchTime;
	private float flickTime = 0.1f;
	private bool glitching = true;
	private float timer;
	private float glitchTimer;
	
	
	public Sprite[] sprites;
	private SpriteRenderer spriteRenderer;
	public AudioClip[] clips;
	private AudioSource audioSource;
	public TitleManager titleManager;
	// Use this for initialization
	void Start () {
		glitchTime = Random.Range (4.0f,7.0f);
		spriteRenderer = GetComponent<SpriteRenderer> ();
		audioSource = GetComponent<AudioSource> ();
	}
	
	// Update is called once per frame
	void Update () {
		if (!titleManager.timed) {
			timer += Time.deltaTime;
		
			if (timer >= glitchTime) {
				Glitch ();
				glitchTime = Random.Range (4.0f, 7.0f);
				timer = 0;
			}
		
			if (glitching) {
				glitchTimer += Time.deltaTime;
				if (glitchTimer >= flickTime) {
					Unglitch ();
				}
			}
		}
	}
	
	private void Glitch()
	{
		glitching = true;
		// Integer Random.Range excludes its maximum, so this picks sprites 1 to 3 and clip 0 or 1.
		// The arrays need at least four and two entries.
		spriteRenderer.sprite = sprites [Random.Range (1, 4)];
		audioSource.clip = clips [Random.Range (0, 2)];
		audioSource.Play ();
	}
	
	private void Unglitch()
	{
		glitching = false;
		glitchTimer = 0;
		spriteRenderer.sprite = sprites [0];
	}
}
