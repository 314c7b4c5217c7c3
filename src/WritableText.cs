using UnityEngine;

public class WritableText : MonoBehaviour {
	
	private bool mouseOver;
	private bool selected;
	private GUIText writeText;
	private int maxLength = 28;
	// Use this for initialization
	void Start () {
		writeText = GetComponent<GUIText> ();
	}
	
	// Update is called once per frame
	void Update () {
		// Clicking the field clears it and turns the text black. Clicking elsewhere, Tab or Return
		// deselects it.
		if (mouseOver && Input.GetMouseButtonDown (0)) {
			selected = true;
			writeText.text = string.Empty;
			writeText.color = Color.black;
		} else if (Input.GetMouseButtonDown (0)) {
			selected = false;		
		} else if (Input.GetKeyDown (KeyCode.Tab) | Input.GetKeyDown (KeyCode.Return)) {
			selected = false;		
		}

		if (selected) {
			if (Input.inputString != null) {
				string inputString = Input.inputString;
				// Keeps the text under maxLength, so at most 27 characters. A chunk that would
				// overflow is dropped whole.
				if ((writeText.text + inputString).Length < maxLength) {
					writeText.text += inputString;		
				}	
			}
			if (Input.GetKeyDown (KeyCode.Backspace)) {
				// inputString also appends a backspace character unless the field is full, so that
				// one goes with the character before it. Mathf.Max keeps the index from going negative.
				writeText.text = writeText.text.Remove(Mathf.Max(0, writeText.text.TrimEnd('\b').Length - 1));		
			}
		}
	}

	public string Get_Value()
	{
		return writeText.text;
	}

	public void Disable()
	{
		writeText.enabled = false;
	}

	public void Enable()
	{
		writeText.enabled = true;
	}

	private void OnMouseEnter()
	{
		mouseOver = true;
	}
	
	private void OnMouseExit()
	{
		mouseOver = false;
	}
}
