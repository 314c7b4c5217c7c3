/*
 * Once Break is called, the socket lowers mood by 15, and a click on it sends the guy over. Fix
 * clears it, restores the guy's forward sprites and frees objectHelper.busy.
 */
using UnityEngine;

public class Socket : MonoBehaviour {

	public Sprite highlighted;
	private Sprite normal;
	private bool mouseOver;
	private SpriteRenderer spriteRenderer;
	private bool broken;
	// Use this for initialization
	void Start () {
		spriteRenderer = GetComponent<SpriteRenderer> ();
		normal = spriteRenderer.sprite;
	}
	
	// Update is called once per frame
	void Update () {
		if (broken && Input.GetMouseButtonDown (0) && mouseOver) {
			objectHelper.guy.WalkToSocket(this);
		}
	}

	public void Break()
	{
		broken = true;
		objectHelper.mood -= 15;
	}
	
	public void Fix()
	{
		broken = false;
		objectHelper.guy.Set_Forward_Sprites();
		objectHelper.busy = false;
	}

	void OnMouseEnter()
	{
		// The highlight shows only while broken, but leaving always restores the sprite captured
		// in Start.
		if (broken) {	
			spriteRenderer.sprite = highlighted;
		}
		mouseOver = true;
	}

	
	void OnMouseExit()
	{
		
		spriteRenderer.sprite = normal;
		mouseOver = false;
	}
}
