/*
 * A clickable text choice. Hovering turns it yellow and leaving restores the color read in Start.
 * Clicked reports a press only on the frame it happens while the pointer is over the text.
 */
using UnityEngine;

public class chooseText : MonoBehaviour {

	public Color high;
	private Color low;
	private GUIText text;
	private bool mouseOver;
	// Use this for initialization
	void Start () {
		text = GetComponent<GUIText> ();
		low = text.color;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void Set_Text(string t)
	{
		text.text = t;
	}

	public bool Clicked()
	{
		if (mouseOver && Input.GetMouseButtonDown (0)) {
			return true;	
		}
		return false;
	}

	private void OnMouseEnter()
	{
		text.color = Color.yellow;
		mouseOver = true;
	}
	
	private void OnMouseExit()
	{
		text.color = low;
		mouseOver = false;
	}
}
