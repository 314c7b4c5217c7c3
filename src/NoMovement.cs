using UnityEngine;

public class NoMovement : MonoBehaviour {

	Quaternion iniRot;
	Vector3 iniPos;
	// Use this for initialization
	void Start () {
		iniRot = transform.rotation;
		iniPos = transform.position;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Runs after every Update, undoing any move or turn made this frame.
	/// </summary>
	void LateUpdate() {
		transform.rotation = iniRot;
		transform.position = iniPos;
	}
}
