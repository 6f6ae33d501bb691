using UnityEngine;

public class FullScreen : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // Fixes the camera to a 1280:768 (5:3) ratio whatever the screen shape.
        GetComponent<Camera>().aspect = 1280f/768f;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
