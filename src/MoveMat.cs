using UnityEngine;

public class MoveMat : MonoBehaviour {
	private Vector3 center;
	// Use this for initialization
	void Start () {
		center = transform.localPosition;
	}
	
	// Update is called once per frame
	void Update () {
		var mousePosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		// Zeroing z keeps the offset in the 2D plane.
		mousePosition.z = 0;
		var moveThis = (mousePosition - center);
		// After normalising, the offset always has length 0.03 toward the cursor, however far it
		// is.
		moveThis /= moveThis.magnitude;
		moveThis *= 0.03f;
		transform.localPosition = center + moveThis;
	}
}
