/*
 * Shows the hint sprite picked by Setup, only in the scene named "present", and hides it once its
 * task is done. Types 0 and 3 wait for a computer click, type 1 for the active monitor to be half
 * done, and type 2 for a phone click.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class Tooltip : MonoBehaviour {

	public Sprite[] sprites;
	private SpriteRenderer spriteRenderer;
	private int type;
	private Vector3 startPos;
	// Use this for initialization
	void Start () {
		spriteRenderer = GetComponent<SpriteRenderer> ();
		startPos = transform.position;
	}

	// Update is called once per frame
	void Update () {
		if (type == 0 || type == 3) {
			if(objectHelper.computer.Clicked())
			{
				Complete();
			}
		}
		else if(type == 1)
		{
			if(objectHelper.guy.activeMonitor.HalfDone()){
				Complete();
			}
		}
		else if(type == 2)
		{
			if(objectHelper.phone.Clicked()){
				Complete();
			}
		}
	}

	public void Setup(int i)
	{
		if (SceneManager.GetActiveScene () == SceneManager.GetSceneByName ("present")) {
			objectHelper.gameManager.toolTipped = true;
			spriteRenderer.enabled = true;
			spriteRenderer.sprite = sprites [i];
			type = i;
		}
	}

	public void Setup(int i, Vector2 offset)
	{
		// The offset is applied even outside "present". Complete moves the tooltip back to
		// startPos.
		transform.position += new Vector3 (offset.x, offset.y);
		Setup (i);
	}

	public void Complete()
	{
		spriteRenderer.enabled = false;
		objectHelper.gameManager.toolTipped = false;
		transform.position = startPos;
	}
}
