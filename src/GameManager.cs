/*
 * Runs the game loop for each scene. Start copies scene references into the static objectHelper
 * and picks the active objects and the guy's starting state by scene name. Update advances the
 * game clock only while nothing is pending, and fires the scripted event at eventN when its time
 * is reached. Each event except a scene change sets eventWaiting, which pauses the clock. Mood
 * drains while the player is away or an event waits. In the present scene, warmth drifts toward 0
 * or 50, and reaching either bound raises the extreme state. Mood at zero calls Fail once.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour
{
    public Guy guy;
    public Door door;
    public Phone phone;
    public Knob knob;
    public RadiatorKnob radiatorKnob;
    public Lightbulb lightbulb;
    public Character character;
    public Bulb bulb;
    public Computer computer;
    public Monitor monitor;
    public Painting painting;
    public Radiator radiator;
    public Socket socket;
    public GlitchPlayer glitchPlayer;
    public GlitchPlayer boomPlayer;
    public DialogueSystem dialogueSystem;
    public Menu menu;
    public failMenu failMenu;
    public AreYouSure areYouSure;
    public Tooltip tooltip;
    public GUIText gameClock;
    public GUIText moodText;
    public GUIText warmthText;
    public FlickerManager flickerManager;

    private Menu thisMenu;
    private failMenu thisFailMenu;

    private bool failed;
    private bool won;

    public bool inMenu;
    public bool toolTipped;

    /// <summary>
    /// eventList and eventTimes are paired by objectHelper.eventN: entry n fires once gameTimer
    /// reaches eventTimes[n]. For example, index 0 is a phone call at 5 s and index 3 is a door
    /// call at 17 s. Entries past, future and present load scenes 2, 3 and 1.
    /// </summary>
    private string[] eventList = new string[]{"phone", "light", "painting", "door", "phone", "socket", "door", "phone", "painting", "door", "light", "phone", "door", "past", "door", "present", "socket", "past", "door", "present", "light", "future", "door"};
    private int[] eventTimes = new int[]{5, 9, 13, 17, 21, 25, 29, 33, 37, 41, 45, 49, 53, 58, 62, 66, 70, 74, 78, 88, 92, 96, 100, 104, 1000000};

    // Start is called before the first frame update
    void Start()
    {
        // Other components, such as Door through objectHelper.gameManager, reach these scene
        // objects via the static objectHelper.
        objectHelper.guy = guy;
        objectHelper.door = door;
        objectHelper.phone = phone;
        objectHelper.knob = knob;
        objectHelper.radiatorKnob = radiatorKnob;
        objectHelper.lightbulb = lightbulb;

        objectHelper.character = character;
        objectHelper.bulb = bulb;

        objectHelper.computer = computer;
        objectHelper.monitor = monitor;

        objectHelper.radiator = radiator;

        objectHelper.gameManager = this;
        objectHelper.areYouSure = areYouSure;

        objectHelper.tooltip = tooltip;

        objectHelper.flickerManager = flickerManager;

        if (SceneManager.GetActiveScene() == SceneManager.GetSceneByName("present")) {
            objectHelper.activeObjects = new GameObject[]{door.gameObject, phone.gameObject, lightbulb.gameObject, computer.gameObject, painting.gameObject, radiator.gameObject, socket.gameObject};
            // objectHelper.start separates the first entry into present from a return to it. On a
            // return, the guy is placed at startingX and seated without a cup.
            if (objectHelper.start) {
                guy.WalkToRadiatorStart(radiator);
            }
            else {
                guy.transform.position = new Vector3(guy.startingX, guy.transform.position.y, 0f);
                guy.guyAnimation.Sitting();
                guy.guyAnimation.Detach_Cup();
                objectHelper.afk = false;
                objectHelper.busy = false;
            }
        }
        else if (SceneManager.GetActiveScene() == SceneManager.GetSceneByName("future")) {
            dialogueSystem.Setup_Self_Talk("Where am I?!?");
            objectHelper.activeObjects = new GameObject[]{door.gameObject, computer.gameObject, socket.gameObject};
            guy.guyAnimation.Sitting();
            objectHelper.afk = false;
            // Clearing start makes a later load of present skip the opening walk to the radiator.
            objectHelper.start = false;
        }
        else if (SceneManager.GetActiveScene() == SceneManager.GetSceneByName("past")) {
            dialogueSystem.Setup_Self_Talk("Er... what the?");
            objectHelper.activeObjects = new GameObject[]{door.gameObject};
            guy.guyAnimation.Sitting();
            objectHelper.afk = false;
            objectHelper.start = false;
        }
        objectHelper.Enable_Scene();
        boomPlayer.Play();
    }

    // Update is called once per frame
    void Update()
    {

        // The failed and won guards keep Fail from running again on later frames while mood stays
        // at or below zero.
        if (objectHelper.mood <= 0f && !failed && !won) {
            Fail();
        }

        // inMenu keeps repeated Escape presses from stacking menu instances.
        if (Input.GetKeyDown(KeyCode.Escape) && !inMenu) {
            objectHelper.Disable_Scene();
            thisMenu = Instantiate(menu, new Vector3(0f, 0f, 0f), new Quaternion());
            inMenu = true;
        }
        
        if (!objectHelper.afk && !objectHelper.eventWaiting && !toolTipped && !objectHelper.extreme) {
            objectHelper.gameTimer += Time.deltaTime;
            // The casting to int truncates, so the HUD shows whole seconds elapsed.
            gameClock.text = ((int)objectHelper.gameTimer).ToString();
            // At most one event fires per frame. The bound on eventList.Length stops the timeline
            // after its last entry.
            if (objectHelper.eventN < eventList.Length && objectHelper.gameTimer >= eventTimes[objectHelper.eventN]) {
                objectHelper.guy.Cancel_Login();
                if (eventList[objectHelper.eventN] == "light") {
                    lightbulb.Break_Bulb();
                    objectHelper.eventWaiting = true;
                    dialogueSystem.Setup_Self_Talk(DialogueHelper.lightSelfTalks[DialogueHelper.lightN]);
                    DialogueHelper.lightN++;
                }
                else if (eventList[objectHelper.eventN] == "phone") {
                    Next_Phone_Call();
                    objectHelper.eventWaiting = true;
                }
                else if (eventList[objectHelper.eventN] == "door") {
                    Next_Door_Call();
                    objectHelper.eventWaiting = true;
                }
                else if (eventList[objectHelper.eventN] == "painting") {
                    painting.Fall();
                    objectHelper.eventWaiting = true;
                    dialogueSystem.Setup_Self_Talk(DialogueHelper.paintingSelfTalks[DialogueHelper.paintingN]);
                    DialogueHelper.paintingN++;
                }
                else if (eventList[objectHelper.eventN] == "socket") {
                    socket.Break();
                    objectHelper.eventWaiting = true;
                    dialogueSystem.Setup_Self_Talk(DialogueHelper.socketSelfTalks[DialogueHelper.socketN]);
                    DialogueHelper.socketN++;
                }
                else if (eventList[objectHelper.eventN] == "past") {
                    // Scene changes do not set eventWaiting, and eventN++ below still runs in this
                    // frame after LoadScene is called.
                    SceneManager.LoadScene(2);
                }
                else if (eventList[objectHelper.eventN] == "future") {
                    SceneManager.LoadScene(3);
                }
                else if (eventList[objectHelper.eventN] == "present") {
                    SceneManager.LoadScene(1);
                }
                objectHelper.eventN++;
            }
        }
        else if (objectHelper.extreme && !objectHelper.eventWaiting) {
            // Runs once per extreme spell because it sets eventWaiting. The message depends on
            // guy.cold, which the warmth update below set when a bound was reached.
            objectHelper.guy.Cancel_Login();
            objectHelper.eventWaiting = true;
            radiator.extreme = true;
            if (guy.cold) {
                dialogueSystem.Setup_Self_Talk("It's getting cold. Better turn up the heating.");
            }
            else {
                dialogueSystem.Setup_Self_Talk("It's boiling in here. Better turn down the heating.");
            }
        }

        if (objectHelper.afk | objectHelper.eventWaiting && !toolTipped) {
            // Mood falls by 0.25 per second, so 40 s of waiting costs 10 points.
            objectHelper.mood -= Time.deltaTime * 0.25f;
        }

        else if (!objectHelper.afk | objectHelper.eventWaiting && !objectHelper.extreme && !toolTipped && (SceneManager.GetActiveScene() == SceneManager.GetSceneByName("present"))) {
            // objectHelper.cold chooses the direction, and warmth moves 1 per second, clamped to 0
            // to 50. For example, falling from 50 reaches 0 after 50 s.
            if (objectHelper.cold) {
                objectHelper.warmth -= Time.deltaTime * 1f;
            }
            else {
                objectHelper.warmth += Time.deltaTime * 1f;
            }

            if (objectHelper.warmth < 0f) objectHelper.warmth = 0f;
            else if (objectHelper.warmth > 50f) objectHelper.warmth = 50f;

            // Exact comparison works because the clamp above sets the bounds exactly. Any value in
            // between clears extreme.
            if (objectHelper.warmth == 0f) {
                objectHelper.extreme = true;
                guy.cold = true;
            }
            else if (objectHelper.warmth == 50f) {
                objectHelper.extreme = true;
                guy.cold = false;
            }
            else {
                objectHelper.extreme = false;
            }
        }
        
        warmthText.text = "Warmth: " + ((int)objectHelper.warmth).ToString();
        moodText.text = "Mood: " + ((int)objectHelper.mood).ToString();
    }

    private void Next_Phone_Call() {
        phone.Ring(objectHelper.conversationN);
        // conversationN is one counter shared by phone and door events. Both increment it, and the
        // phone self-talk index halves it, so 0 and 1 read the same line.
        dialogueSystem.Setup_Self_Talk(DialogueHelper.phoneSelfTalks[objectHelper.conversationN / 2]);
        objectHelper.conversationN++;
    }
    private void Next_Door_Call() {
        character.Walk_To_Door(objectHelper.conversationN);
        objectHelper.conversationN++;
    }

    public void Fail() {
        objectHelper.guy.Cancel_Login();
        // Fail and Win instantiate the same failMenu prefab; only Win calls Set_Win on it.
        Instantiate(failMenu, new Vector3(0f, 0f, 0f), new Quaternion());
        objectHelper.Disable_Scene();
        inMenu = true;
        failed = true;
    }

    public void Win() {
        print("win");
        failMenu wm = Instantiate(failMenu, new Vector3(0f, 0f, 0f), new Quaternion());
        wm.Set_Win();
        objectHelper.Disable_Scene();
        inMenu = true;
        won = true;
    }

    public void Tooltip(int i) {
        tooltip.Setup(i);
    }
    public void Tooltip(int i, Vector2 offset) {
        // The two-argument form shows the tooltip only in the present scene, while the
        // one-argument form shows it in any scene.
        if (SceneManager.GetActiveScene() == SceneManager.GetSceneByName("present")) {
            tooltip.Setup(i, offset);
        }
    }

    public bool Glitching(float glitchTime) {
        // Door.Glitch_Check calls this with its glitchStart, so a door starts glitching once the
        // clock reaches that time.
        if (objectHelper.gameTimer >= glitchTime) return true;
        return false;
    }
}
