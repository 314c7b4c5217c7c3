/*
 * Compares the typed username and password each time the login button reports a click. On a match
 * it hides the login fields, starts the loading bar and polls its loaded flag every frame. Once
 * loading finishes it shows the win sprite and, after a further workTime delay, calls the game
 * manager's Win once. Kill re-enables the scene, clears the busy flag and destroys the monitor
 * along with its children.
 */
using UnityEngine;

public class Monitor : MonoBehaviour {

	//Monitor controls story finish.
	//It checks user + pass input when the login button is pressed.
	//Monitor holds LoadingBar, which measures progress of load.
	
	public Sprite loadingScreen;
	public Sprite winSprite;

	public WritableText usernameText;
	public WritableText passwordText;
	public GUIText accessDenied;
	public GUIText loginText;
	public Button loginButton;
	public LoadingBar loadingBar;

	private string username = "jsmith";
	private string password = "l33tSn1p3r";
	private bool loading;
	private SpriteRenderer spriteRenderer;
	public bool halfWay;
	private bool workDone;
	private float workTimer;
	private float workTime = 1f;
	private bool won;

	// Use this for initialization
	void Start () {
		spriteRenderer = GetComponent<SpriteRenderer>();
		// The tooltip appears only while objectHelper.start is still set; clearing the flag stops
		// later monitors from showing it again.
		if (objectHelper.gameManager != null) {
			if (objectHelper.start) {
				objectHelper.gameManager.Tooltip (1, new Vector2 (-3.6f, -1f));
			}
			objectHelper.start = false;
		}

	}

	void Update () {
		if (loginButton.Clicked()) {
			if (usernameText.Get_Value() == username && passwordText.Get_Value() == password) {
				spriteRenderer.sprite = loadingScreen;
				usernameText.Disable();
				passwordText.Disable();
				loginText.enabled = false;
				accessDenied.enabled = false;
				loadingBar.Load();
				loading = true;
			}
			else {
				accessDenied.enabled = true;
			}
		}

		if (loading) {
			if (loadingBar.loaded) {
				spriteRenderer.sprite = winSprite;
				workDone = true;
				loading = false;
			}
		}

		// won keeps Win from being called again on later frames.
		if (workDone && !won) {
			workTimer += Time.deltaTime;
			if (workTimer >= workTime) {
				objectHelper.gameManager.Win();
				won = true;
			}
		}
	}

	public void Kill () {
		objectHelper.Enable_Scene();
		objectHelper.busy = false;
		for (int c = 0; c < transform.childCount; c++) {
			Destroy (transform.GetChild(c).gameObject);
		}
		Destroy (gameObject);
	}

	public bool HalfDone () {
		if (loadingBar.Load_Fraction() >= 0.5f) {
			return true;
		}
		return false;
	}



}
