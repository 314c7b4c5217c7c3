/*
 * Moves the character sideways to a clicked room object, holds a timed pose there, then calls a
 * method on that object. Each WalkTo method sets one task flag, stores the object and a target x,
 * and starts the walk animation. Update moves him only once the Animator is in a walking state,
 * and on arrival the first set flag picks a pose and a wait. When the wait ends, the same flag
 * picks the object call. Walking back to the desk seats him and, in the present and future scenes,
 * starts a three-second login that spawns a monitor.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Guy : MonoBehaviour {
    public GuyAnimation guyAnimation;

    public bool leftFacing = true;
    /// <summary>
    /// World units per frame, not per second, so walking speed follows frame rate; going from
    /// startingX -6.5 to x 0 takes about 81 frames.
    /// </summary>
    private float speed = 0.08f;
    /// <summary>
    /// X of the desk seat; both walk-back methods use it as their target.
    /// </summary>
    public float startingX = -6.5f;
    private bool walking = false;
    /// <summary>
    /// Only x comes from the object; y stays at the character's own height, so every walk is purely
    /// horizontal.
    /// </summary>
    private Vector3 targetPosition;

    /// <summary>
    /// Task flags: each WalkTo method sets one, the arrival branch checks them in this declared
    /// order, and the wait branch clears the one it serves before calling its object.
    /// </summary>
    private bool answeringDoor = false;
    public bool answeringPhone = false;
    private bool changingBulb = false;
    private bool pickingUpPainting = false;
    private bool adjustingRadiator = false;
    private bool fixingSocket = false;

    private Door door;
    private Phone phone;
    private Lightbulb lightbulb;
    private Painting painting;
    private Radiator radiator;
    private Socket socket;

    /// <summary>
    /// Set by both desk walks; on arrival he sits down instead of starting a task.
    /// </summary>
    private bool headingBack = false;

    private SpriteRenderer spriteRenderer;
    public GameObject[] extraBodyParts;
    public Sprite forwardSprite;
    public Sprite backwardSprite;
    public Sprite phoneSprite;
    public Sprite bulbSprite;
    public Sprite crouchSprite;
    private Sprite sideSprite;

    /// <summary>
    /// Shared timer set by Wait; waitingDone turns true once waitTimer reaches waitTime, and the
    /// wait branch of Update reads it in that same frame.
    /// </summary>
    private bool waiting = false;
    private float waitTime = 1f;
    private float waitTimer = 0f;
    private bool waitingDone = false;

    /// <summary>
    /// Login countdown started by Login and stopped by Cancel_Login; after loginTime seconds a
    /// monitor is spawned.
    /// </summary>
    private bool loggingIn = false;
    private float loginTime = 3f;
    private float loginTimer = 0f;
    public Monitor activeMonitor;

    /// <summary>
    /// Passed to Radiator.Adjust when the radiator wait ends.
    /// </summary>
    public bool cold = true;
    private Vector3 cupDeskPosition = new Vector3(-7.4f, 3.5f);
    private bool frozen = false;
    private bool startWalk = false;

    void Start () {
        // Animator and sprite live on the first child, so the root transform moves and flips while
        // the child draws.
        guyAnimation = transform.GetChild(0).GetComponent<GuyAnimation>();

        spriteRenderer = transform.GetChild(0).GetComponent<SpriteRenderer>();
        // Sprite shown at start, kept so Reset_Sprites can return to it after any task pose.
        sideSprite = spriteRenderer.sprite;
	}
	
	void Update () {
        if (walking == false) {
            // A WalkTo call only sets the target and the animator parameters; movement starts once
            // the Animator actually reaches a walking state, so the stand-up transition plays
            // first.
            if (guyAnimation.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("walking") |
                guyAnimation.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("walkingWithObject")) {
                walking = true;
            }
        }

        if (walking == true) {
            Vector3 distanceFromTarget = targetPosition - transform.position;
            // A step of 0.08 is shorter than this 0.1 radius, so he stops just before the target
            // instead of stepping past it.
            if (distanceFromTarget.magnitude < 0.1f) {
                walking = false;

                guyAnimation.Stop_Walking();
                // Cleared on every arrival, whatever the task.
                objectHelper.going = false;
                // Each task gets its own wait and pose sprite; the socket also costs 10 mood and
                // has the longest wait, 3 seconds.
                if (answeringDoor) {
                    Wait(1f);
                    Set_Backward_Sprites();
                }
                else if (answeringPhone) {
                    Wait(1f);
                    Set_Phone_Sprites();
                }
                else if (changingBulb)
                {
                    Wait(0.5f);
                    Set_Bulb_Sprites();
                }
                else if (pickingUpPainting)
                {
                    Wait(0.5f);
                    Set_Bulb_Sprites();
                }
                else if (adjustingRadiator)
                {
                    Wait(1f);
                    Set_Crouch_Sprites();
                }
                else if (fixingSocket)
                {
                    Wait(3f);
                    objectHelper.mood -= 10f;
                    Set_Crouch_Sprites();
                }
                else if (headingBack)
                {
                    // Back at the desk: face left, sit, and clear the afk flag that the task walks
                    // set.
                    Turn(true);
                    guyAnimation.Sit_Down();

                    headingBack = false;
                    objectHelper.afk = false;

                    // Login only starts in the present and future scenes; elsewhere he just sits.
                    if (SceneManager.GetActiveScene() == SceneManager.GetSceneByName("present") |
                        SceneManager.GetActiveScene() == SceneManager.GetSceneByName("future")) {
                        Login();
                    }
                }
                else if (startWalk) {
                    // End of the opening walk from WalkToRadiatorStart: he stands still and
                    // tooltip 0 is shown.
                    startWalk = false;
                    guyAnimation.Stand();
                    objectHelper.gameManager.Tooltip(0);
                }

            }
            else {
                // Face the direction of travel; an equal x counts as left.
                if (targetPosition.x > transform.position.x) {
                    Turn(false);
                }
                else if (targetPosition.x <= transform.position.x) {
                    Turn(true);
                }

                transform.position += (targetPosition - transform.position).normalized * speed;
            }
        }

        if (waiting == true) {
            waitTimer += Time.deltaTime;
            if (waitTimer >= waitTime) {
                waitingDone = true;
                waiting = false;
            }

            // These checks run in the frame the timer completes; each branch clears its flag
            // before calling the object, so that call happens only once per wait.
            if (answeringDoor == true && waitingDone == true) {
                answeringDoor = false;
                door.Knob();
            }
            else if (answeringPhone == true && waitingDone == true) {
                answeringPhone = false;
                phone.Answer();
            }
            else if (changingBulb == true && waitingDone == true) {
                changingBulb = false;
                lightbulb.Change_Bulb();
            }
            else if (pickingUpPainting == true && waitingDone == true) {
                pickingUpPainting = false;
                painting.Put_Up();
            }
            else if (adjustingRadiator == true && waitingDone == true) {
                adjustingRadiator = false;
                radiator.Adjust(cold);
            }
            else if (fixingSocket == true && waitingDone == true) {
                fixingSocket = false;
                socket.Fix();
            }
        }

        if (loggingIn == true) {
            loginTimer += Time.deltaTime;
            if (loginTimer >= loginTime) {
                loggingIn = false;
                objectHelper.Disable_Scene();
                // Spawned at the world origin after the scene is disabled; the instance is kept so
                // Cancel_Login can remove it.
                activeMonitor = Instantiate(objectHelper.monitor, new Vector3(0, 0, 0), new Quaternion());
            }
        }
    }

    /// <summary>
    /// Flips by the sign of the x scale: 1 faces left, -1 faces right, and any other x magnitude is
    /// replaced by 1.
    /// </summary>
    public void Turn(bool left) {
        if (left == true) {
            transform.localScale = new Vector3(1, transform.localScale.y, transform.localScale.z);
        }
        else {
            transform.localScale = new Vector3(-1, transform.localScale.y, transform.localScale.z);
        }
    }

    /// <summary>
    /// Restarts the shared timer; a new call replaces any wait still in progress.
    /// </summary>
    void Wait(float period) {
        waitTime = period;
        waiting = true;
        waitTimer = 0f;
        waitingDone = false;
    }

    void Login() {
        loggingIn = true;
        loginTimer = 0f;
    }

    /// <summary>
    /// Acts only in the present scene: stops the login and wait timers, removes the spawned monitor
    /// if there is one, and completes the current tooltip.
    /// </summary>
    public void Cancel_Login() {
        if (SceneManager.GetActiveScene() == SceneManager.GetSceneByName("present")) {
            loggingIn = false;
            waiting = false;
            if (activeMonitor != null) {
                activeMonitor.Kill();
            }

            objectHelper.tooltip.Complete();
        }
    }

    /// <summary>
    /// Task walks share this pattern: they are ignored while objectHelper.busy is true; otherwise
    /// they restore the side pose, set afk and busy, clear eventWaiting and record the target. Guy
    /// never clears busy; Knob does, once the door is pulled open.
    /// </summary>
    public void WalkToDoor(Door thisDoor) {
        if (objectHelper.busy == false) {
            Reset_Sprites();

            objectHelper.afk = true;
            objectHelper.eventWaiting = false;
            objectHelper.busy = true;
            
            door = thisDoor;
            answeringDoor = true;
            // The door is the only target offset sideways, 0.4 units to its right.
            targetPosition = new Vector3(door.transform.position.x + 0.4f, transform.position.y, 0);

            guyAnimation.Walk();
        }
    }

    public void WalkToPhone(Phone thisPhone) {
        if (objectHelper.busy == false) {
            Reset_Sprites();

            objectHelper.afk = true;
            objectHelper.eventWaiting = false;
            objectHelper.busy = true;

            phone = thisPhone;
            answeringPhone = true;
            targetPosition = new Vector3(phone.transform.position.x, transform.position.y, 0);

            guyAnimation.Walk();
        }
    }

    public void WalkToLight(Lightbulb thisLightbulb) {
        if (objectHelper.busy == false)
        {
            Reset_Sprites();

            objectHelper.afk = true;
            objectHelper.eventWaiting = false;
            objectHelper.busy = true;

            lightbulb = thisLightbulb;
            changingBulb = true;
            targetPosition = new Vector3(lightbulb.transform.position.x, transform.position.y, 0);

            guyAnimation.Walk();
        }
    }

    /// <summary>
    /// Checks busy but does not set it, and turns toward the computer before the walk animation
    /// starts.
    /// </summary>
    public void WalkToDesk() {
        if (objectHelper.busy == false)
        {
            Reset_Sprites();

            Vector3 startPosition = transform.position;

            if (startPosition.x < objectHelper.computer.transform.position.x) {
                Turn(false);
            }
            else {
                Turn(true);
            }

            headingBack = true;
            targetPosition = new Vector3(startingX, transform.position.y, 0);

            guyAnimation.Walk();
        }
    }

    public void WalkToPainting(Painting thisPainting) {
        if (objectHelper.busy == false)
        {
            Reset_Sprites();

            pickingUpPainting = true;
            painting = thisPainting;

            objectHelper.afk = true;
            objectHelper.eventWaiting = false;
            objectHelper.busy = true;

            targetPosition = new Vector3(painting.transform.position.x, transform.position.y, 0);

            guyAnimation.Walk();
        }
    }

    public void WalkToRadiator(Radiator thisRadiator) {
        if (objectHelper.busy == false) {
            Reset_Sprites();

            adjustingRadiator = true;
            radiator = thisRadiator;

            objectHelper.afk = true;
            objectHelper.eventWaiting = false;
            objectHelper.busy = true;

            targetPosition = new Vector3(radiator.transform.position.x, transform.position.y, 0);

            guyAnimation.Walk();
        }
    }

    /// <summary>
    /// Opening walk carrying the cup: it sets startWalk rather than a task flag, so arrival stands
    /// him up and shows a tooltip instead of starting a wait.
    /// </summary>
    public void WalkToRadiatorStart(Radiator thisRadiator) {
        if (objectHelper.busy == false) {
            Reset_Sprites();

            startWalk = true;
            targetPosition = new Vector3(thisRadiator.transform.position.x, transform.position.y, 0);
            
            guyAnimation.WalkWithCup();
        }
    }

    public void WalkToSocket(Socket thisSocket) {
        if (objectHelper.busy == false) {
            Reset_Sprites();

            fixingSocket = true;
            socket = thisSocket;

            objectHelper.afk = true;
            objectHelper.eventWaiting = false;
            objectHelper.busy = true;

            targetPosition = new Vector3(socket.transform.position.x, transform.position.y, 0);

            guyAnimation.Walk();
        }
    }

    /// <summary>
    /// Unlike the other walks it has no busy check; it always heads to the desk carrying the cup.
    /// </summary>
    public void WalkToDeskWithCup() {
        headingBack = true;
        targetPosition = new Vector3(startingX, transform.position.y, 0);

        guyAnimation.WalkWithCup();
    }

    /// <summary>
    /// Each pose hides the extra body-part sprites and draws the whole pose as one sprite on the
    /// child renderer.
    /// </summary>
    public void Set_Phone_Sprites() {
        foreach (GameObject bodyPart in extraBodyParts) {
            bodyPart.GetComponent<SpriteRenderer>().enabled = false;
        }
        spriteRenderer.sprite = phoneSprite;
    }

    public void Set_Bulb_Sprites() {
        foreach (GameObject bodyPart in extraBodyParts) {
            bodyPart.GetComponent<SpriteRenderer>().enabled = false;
        }
        spriteRenderer.sprite = bulbSprite;
    }

    public void Set_Crouch_Sprites() {
        foreach (GameObject bodyPart in extraBodyParts) {
            bodyPart.GetComponent<SpriteRenderer>().enabled = false;
        }
        spriteRenderer.sprite = crouchSprite;
    }

    public void Set_Forward_Sprites()
    {
        foreach (GameObject bodyPart in extraBodyParts)
        {
            bodyPart.GetComponent<SpriteRenderer>().enabled = false;
        }
        spriteRenderer.sprite = forwardSprite;
    }

    public void Set_Backward_Sprites()
    {
        foreach (GameObject bodyPart in extraBodyParts)
        {
            bodyPart.GetComponent<SpriteRenderer>().enabled = false;
        }
        spriteRenderer.sprite = backwardSprite;
    }

    /// <summary>
    /// Undoes any pose by re-enabling the body parts and restoring the sprite captured in Start.
    /// </summary>
    public void Reset_Sprites() {
        foreach (GameObject bodyPart in extraBodyParts) {
            bodyPart.GetComponent<SpriteRenderer>().enabled = true;
        }
        spriteRenderer.sprite = sideSprite;
    }

    /// <summary>
    /// Halts animation through GuyAnimation and records frozen.
    /// </summary>
    public void Freeze() {
        guyAnimation.Freeze();
        frozen = true;
    }
}
