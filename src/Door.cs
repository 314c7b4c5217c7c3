/*
 * Models a door that rings, opens for a timed conversation and glitches visually. Activate arms
 * the door, plays the bell and repeats the current clip every ringTime seconds until Open. A click
 * then sends the guy to the door. Open sets objectHelper.busy and, after a one-second wait, starts
 * conversation conversationN. Close restores the closed sprite and clears busy and active.
 * Separately, once the game clock passes glitchStart, the sprite switches to glitchSprite for
 * flickTime every glitchPeriod seconds.
 */
using UnityEngine;

public class Door : MonoBehaviour
{
    public Sprite glitchSprite;
    public float glitchStart = 1.2f;
    public float glitchPeriod = 4.4f;
    /// <summary>
    /// glitching latches true and never resets here. flicking is true only while glitchSprite is
    /// shown. glitchTimer is shared by both phases and reset at each switch.
    /// </summary>
    private bool glitching;
    private float glitchTimer;
    private bool flicking;
    private float flickTime = 0.1f;

    public Sprite highlighted;
    public Sprite openDoor;
    /// <summary>
    /// Captured in Start from the renderer's initial sprite, so the sprite set in the scene is
    /// treated as the closed look.
    /// </summary>
    private Sprite normal;
    private SpriteRenderer spriteRenderer;
    private bool mouseOver;
    public DialogueSystem dialogueSystem;
    private Knob knob;
    public bool open;
    private bool active;
    /// <summary>
    /// waiting, waitTimer and waitingDone form a one-shot delay started by Wait. Update sets
    /// waitingDone once waitTime (1 s) has passed.
    /// </summary>
    private bool waiting;
    private float waitTimer;
    private float waitTime = 1f;
    private bool waitingDone;
    private bool ringing;
    private float ringTimer;
    private float ringTime = 5.1f;
    private int conversationN;

    private AudioSource audioSource;
    public AudioClip bellSound;
    public AudioClip closeSound;

    // Start is called before the first frame update
    void Start()
    {
        spriteRenderer = GetComponent<SpriteRenderer>();
        normal = spriteRenderer.sprite;
        audioSource = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        Glitch_Check();

        // A click counts only while the cursor is over the door and Activate has run; Close clears
        // active again.
        if (Input.GetMouseButtonDown(0) && mouseOver && active)
        {
            objectHelper.guy.WalkToDoor(this);
        }

        if (waiting) {
            waitTimer += Time.deltaTime;
            if (waitTimer >= waitTime) {
                waitingDone = true;
                waiting = false;
            }
        }


        if (open && waitingDone)
        {
            // Resetting waitingDone right after the call makes the conversation start once per
            // Open rather than every frame.
            dialogueSystem.Setup_Conversation(conversationN);
            waitingDone = false;
        }

        if (ringing) {
            ringTimer += Time.deltaTime;
            if (ringTimer >= ringTime) {
                // Replays whatever clip audioSource holds, which Activate sets to bellSound. With
                // ringTime 5.1, the bell repeats about 5.1 s and 10.2 s after Activate, until Open
                // stops it.
                audioSource.Play();
                ringTimer = 0f;
            }
        }

    }

    public void Open() {
        ringing = false;
        ringTimer = 0f;
        spriteRenderer.sprite = openDoor;
        open = true;
        // While busy is set, OnMouseEnter no longer highlights this door.
        objectHelper.busy = true;
        Wait();
    }

    public void Close() {
        spriteRenderer.sprite = normal;
        open = false;
        objectHelper.busy = false;
        active = false;
        audioSource.clip = closeSound;
        audioSource.Play();
    }

    public void Knob() {
        objectHelper.Disable_Scene();
        // Spawns the objectHelper.knob prefab at the origin after disabling the scene. The new
        // knob gets a reference back to this door.
        knob = Instantiate(objectHelper.knob, new Vector3(0f, 0f, 0f), new Quaternion());
        knob.door = this;
        objectHelper.mood -= 5f;
    }

    public void Activate(int N) {
        active = true;
        ringing = true;
        objectHelper.mood -= 15f;
        audioSource.clip = bellSound;
        audioSource.Play();
        conversationN = N;

        // Integer division maps pairs of conversation numbers to one entry: N 0 or 1 reads index
        // 1, and N 4 or 5 reads index 3.
        dialogueSystem.Setup_Self_Talk(DialogueHelper.doorSelfTalks[conversationN / 2 + 1]);
        
        // OnMouseEnter does not fire again for a cursor already over the door, so the highlight is
        // applied here.
        if (mouseOver) spriteRenderer.sprite = highlighted;
    }

    private void Wait() {
        waiting = true;
        waitTimer = 0f;
        waitingDone = false;
    }

    void OnMouseEnter() {
        // Highlights only a closed, active door while nothing is busy, but mouseOver is tracked in
        // every case.
        if (!open && !objectHelper.busy && active) spriteRenderer.sprite = highlighted;
        mouseOver = true;
    }
    void OnMouseExit() {
        // An open door keeps its sprite. A closed one returns to glitchSprite if a flick is in
        // progress, so the flicker still shows for its full time.
        if (!open) {
            if (flicking) {
                spriteRenderer.sprite = glitchSprite;
            }
            else {
                spriteRenderer.sprite = normal;
            }
        }
        mouseOver = false;
    }

    private void Glitch_Check() {
        // Glitching returns true once objectHelper.gameTimer reaches glitchStart, for example 1.2
        // s into the game.
        if (!glitching && objectHelper.gameManager.Glitching(glitchStart)) {
            glitching = true;
        }

        if (glitching && !flicking) {
            glitchTimer += Time.deltaTime;
            // Between flicks the timer counts to glitchPeriod, for example 4.4 s, then plays the
            // glitch sound and shows glitchSprite.
            if (glitchTimer >= glitchPeriod) {
                objectHelper.gameManager.glitchPlayer.Play();
                spriteRenderer.sprite = glitchSprite; 
                glitchTimer = 0f;
                flicking = true;
            }
        }
        else if (glitching && flicking) {
            glitchTimer += Time.deltaTime;
            if (glitchTimer >= flickTime) {
                // After flickTime (0.1 s) the sprite matching the open state is restored, which
                // also replaces any highlighted sprite.
                if (!open) {
                    spriteRenderer.sprite = normal;
                }
                else {
                    spriteRenderer.sprite = openDoor;
                }                
                glitchTimer = 0f;
                flicking = false;
            }
        }
    }
}
