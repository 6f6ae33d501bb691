using UnityEngine;

public class PlayMusic : MonoBehaviour {

	public AudioClip audioClip;
	// Use this for initialization
	void Start () {
		// Runs once at Start, so AudioManager.audioManager must already be set.
		AudioManager.audioManager.PlayMusic (audioClip);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
