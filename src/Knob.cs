/*
 * Door knob that must be dragged round and then pulled down to open its door. Pressing the mouse
 * over the knob records the cursor's offset from it. While the button is held, the knob rotates by
 * the swept angle, fading a turn arrow out and a pull arrow in. After about 150 degrees, dragging
 * downward moves the knob down, and past 2 units the door opens and the knob and its arrows are
 * destroyed.
 */
using UnityEngine;

public class Knob : MonoBehaviour {
    public GameObject turnArrow;
    public GameObject pullArrow;
    public Sprite normal;

    private bool mouseOver = false;
    private SpriteRenderer spriteRenderer;
    private bool clicked = false;

    public Door door;

    private Vector3 startVector;
    private Vector3 pullVector;
    private Vector3 currentVector;
    private float angle;
    private bool turned = false;
    private Vector3 startPosition;
    private AudioSource audioSource;
    public AudioClip[] knobSounds;
    private bool played = false;

	void Start () {
        spriteRenderer = GetComponent<SpriteRenderer>();
        normal = spriteRenderer.sprite;

        // The pull arrow starts invisible and fades in as the knob turns.
        pullArrow.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);

        startPosition = transform.position;

        audioSource = GetComponent<AudioSource>();
    }
	
	void Update () {
        if (mouseOver == true) {
            if (Input.GetMouseButtonDown(0)) {
                clicked = true;
                spriteRenderer.sprite = normal;

                Vector3 pos = transform.position - Camera.main.ScreenToWorldPoint(Input.mousePosition);
                startVector = new Vector2(pos.x, pos.y);
            }
        }

        // Releasing the button snaps the rotation back to zero; turned and the recorded pull point
        // keep their values.
        if (Input.GetMouseButton(0) == false) {
            clicked = false;
            transform.eulerAngles = new Vector3(0, 0, 0);
        }

        if (clicked == true) { 
            Vector3 mainPos = transform.position - Camera.main.ScreenToWorldPoint(Input.mousePosition);
            currentVector = new Vector2(mainPos.x, mainPos.y);

            // The cursor is ignored within 1 unit of the knob centre.
            if (currentVector.magnitude > 1) {
                angle = Vector2.Angle(startVector, currentVector);

                Quaternion rotation = Quaternion.Euler(0, 0, 90);
                // Vector2.Angle has no sign, so the dot with the current vector turned 90 degrees
                // gives the sweep direction; only one direction turns the knob.
                float dot = Vector2.Dot(startVector, rotation * currentVector);

                if (dot > 0) {
                    transform.eulerAngles = new Vector3(0, 0, -angle);

                    // The two alphas sum to 1: at 90 degrees both are 0.5, and at 180 the turn
                    // arrow is gone and the pull arrow fully shown.
                    turnArrow.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, (-(angle - 180) / 180));
                    pullArrow.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1 + (angle - 180) / 180);
                }
            }

            if (turned == false) {
                // Unity reports the -angle rotation as 360 minus angle, so this range is reached
                // once the sweep is 150 degrees or more.
                if (transform.eulerAngles.z <= 210 && transform.eulerAngles.z > 150) {
                    pullVector = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                    turned = true;
                }
            }
            else if (turned == true) {
                // Positive y means the cursor is below the point where pulling began, and the knob
                // follows it down.
                Vector3 distance = pullVector - Camera.main.ScreenToWorldPoint(Input.mousePosition);

                if (distance.y > 0) {
                    transform.position = startPosition - new Vector3(0, distance.y, 0);

                    if (played == false) {
                        played = true;
                        // Integer Random.Range excludes its upper bound, so one of the first two
                        // clips plays, once per knob.
                        audioSource.clip = knobSounds[Random.Range(0, 2)];
                        audioSource.Play();
                    }
                }

                // More than 2 units down ends the task: busy is released for the next task walk,
                // the door opens and the scene is re-enabled.
                if (distance.y > 2) {
                    objectHelper.busy = false;

                    Destroy(turnArrow.gameObject);
                    Destroy(pullArrow.gameObject);
                    Destroy(transform.GetChild(2).gameObject);

                    door.Open();

                    objectHelper.Enable_Scene();

                    Destroy(gameObject);
                }
            }
        }
    }

    private void OnMouseEnter() {
        mouseOver = true;
    }

    private void OnMouseExit() {
        mouseOver = false;
    }
}
