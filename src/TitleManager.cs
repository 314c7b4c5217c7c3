/*
 * Runs the title sequence. The first key or click shows the time screen. Two stages of time
 * seconds each then follow, and the second ends in Reset_Game and loading scene index 1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class TitleManager : MonoBehaviour {


	private int stage = 1;
	private float time = 2.0f;
	public GameObject timeScreen;
	public GUIText startText;
	public bool timed;
	private float timer;
	public Sprite getSomeWorkDone;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// In C#, | binds tighter than &&, so !timed guards both the key check and the mouse check.
		if (Input.anyKeyDown | Input.GetMouseButtonDown (0) && !timed) {
			timeScreen.GetComponent<SpriteRenderer>().enabled = true;
			startText.enabled = false;
			timeScreen.GetComponent<AudioSource>().Play();
			GetComponent<AudioSource>().Stop();
			timed = true;
		}
		if (timed) {
			timer += Time.deltaTime;
			if(timer > time)
			{
				if(stage == 1){
					timer = 0;
					stage = 2;
					timeScreen.GetComponent<AudioSource>().Play ();
					timeScreen.GetComponent<SpriteRenderer>().sprite = getSomeWorkDone;
				}else{
					objectHelper.Reset_Game();
					SceneManager.LoadScene(1);
				}
			}
		}
	}
}
