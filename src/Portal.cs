using UnityEngine;

public class Portal : MonoBehaviour {

	private float rotationSpeed = 1;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Turns 1 degree per frame around z, so the spin speed follows the frame rate.
		transform.Rotate(new Vector3(0, 0, rotationSpeed));
	}
}
