using UnityEngine;

public class Delay_Sound : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}


    /// <summary>
    /// Forwards to the shared AudioManager, which must exist before this is called.
    /// </summary>
    public void PlayMusic(AudioClip audioClip)
    {
        AudioManager.audioManager.PlayMusic(audioClip);
    }
}
