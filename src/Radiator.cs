/*
 * Lets the player settle a radiator flagged extreme. A click walks the guy over, and Adjust clears
 * both extreme flags, disables the scene's colliders and spawns a knob set for the chosen
 * direction.
 */
using UnityEngine;

public class Radiator : MonoBehaviour {

	public Sprite highlighted;
	private Sprite normal;
	private bool mouseOver;
	private SpriteRenderer spriteRenderer;
	private RadiatorKnob knob;
	public bool extreme;
	// Use this for initialization
	void Start () {
		spriteRenderer = GetComponent<SpriteRenderer> ();
		normal = spriteRenderer.sprite;
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetMouseButtonDown (0) && mouseOver && extreme) {
			objectHelper.guy.WalkToRadiator(this);
		}
	}

	public void Adjust(bool cold)
	{
		extreme = false;
		objectHelper.extreme = false;
		objectHelper.Disable_Scene ();
		knob = Instantiate (objectHelper.radiatorKnob, new Vector3 (0, -4.5f, 0), new Quaternion ());
		// When cold is true, warmth goes to 1 and objectHelper.cold to false. Otherwise warmth
		// goes to 49 and cold to true. Either way mood drops by 5.
		if (cold) {
			objectHelper.warmth = 1;
			objectHelper.cold = false;
			knob.Set_Cold();
		} else {
			objectHelper.cold = true;
			objectHelper.warmth = 49;
			knob.Set_Hot();
		}
		objectHelper.mood -= 5;
	}

	public void Finish_Adjusting()
	{

	}

	void OnMouseEnter()
	{
		if (extreme) {	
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
