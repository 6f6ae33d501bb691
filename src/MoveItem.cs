/*
 * Slides this object to (posX, posY) over half a second at start, and shows the linked object only
 * while the mouse is held down on this object's collider.
 */
using UnityEngine;

public class MoveItem : MonoBehaviour {

	public float posX;
	public float posY;
	public GameObject objectSetActive;
	// Use this for initialization
	void Start () {
		iTween.MoveTo (gameObject, iTween.Hash ("position", new Vector3 (posX, posY), "time", 0.5f, "easetype", iTween.EaseType.linear));
	}
	
	// Update is called once per frame
	void Update () {

	}

	void OnMouseDown() {
		// The null checks let the linked object be left unset.
		if (objectSetActive != null) {
			objectSetActive.SetActive (true);
		}
	}

	void OnMouseUp(){
		if (objectSetActive != null) {
			objectSetActive.SetActive (false);
		}
	}
}
