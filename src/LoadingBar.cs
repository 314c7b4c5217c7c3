/*
 * Once Load is called, grows and slides the bar sprite across over loadTime seconds, then hides it
 * and sets loaded so a caller can poll for completion.
 */
using UnityEngine;

public class LoadingBar : MonoBehaviour {

	private float timer;
	private bool loading;
	public bool loaded;

	private Vector3 endPosition = new Vector3(-0.86f, 0.8f, 0f);
	private Vector3 startPosition = new Vector3(-3.31f, 0.8f, 0f);
	private float endSize = 50;
	private float loadTime = 5;

	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		if (loading) {
			timer += Time.deltaTime;
			if (timer < loadTime) {
				// At timer 2.5 of 5, the x scale is 49 * 0.5 = 24.5 and x sits halfway from -3.31
				// to -0.86, at -2.085.
				transform.localScale = new Vector3((endSize - 1) * timer / loadTime, 1f, 1f);
				transform.localPosition = new Vector3(startPosition.x + (endPosition.x - startPosition.x) * timer / loadTime, startPosition.y, 0f);
			}
			else {
				loaded = true;
				GetComponent<SpriteRenderer>().enabled = false;
			}
		}
	}

	public void Load () {
		GetComponent<SpriteRenderer>().enabled = true;
		loading = true;
	}

	public float Load_Fraction() {
		return timer / loadTime;
	}
}
