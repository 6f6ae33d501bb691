using UnityEngine;

public class PlayAudio : MonoBehaviour {
	public AudioClip binhXit;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Needs AudioManager.audioManager assigned before this is called.
	/// </summary>
	public void BinhXit(){
		AudioManager.audioManager.PlayMusic(binhXit);
	}
}
