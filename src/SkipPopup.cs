using UnityEngine;

	public class SkipPopup : MonoBehaviour {
	public GameObject popUpNvNoi;
	public GameObject actionNext;

	// Use this for initialization
	void Start () {
		
	}

	// Update is called once per frame
	void Update () {

	}

	void OnMouseDown(){
		AudioManager.audioManager.PlaySingle (null, false);
		actionNext.SetActive (true);
		// The popup is destroyed rather than hidden, so it cannot return.
		Destroy (popUpNvNoi);
	}
	}
