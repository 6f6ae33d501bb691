/*
 * Keeps one persistent pair of audio sources, one for music and one for effects, which other
 * scripts reach through the static audioManager field. Awake keeps the first instance and destroys
 * later copies, so playback carries across scene loads. Each play call swaps the clip on its
 * source, which cuts off whatever that source was playing.
 */
using UnityEngine;

public class AudioManager : MonoBehaviour {
	public AudioSource effectSource;
	public AudioSource musicSource;
	public bool clipFound;
	public static AudioManager audioManager = null;

	void Awake () {
		if (audioManager == null)
			audioManager = this;
		else if (audioManager != this)
			Destroy (gameObject);
		DontDestroyOnLoad (gameObject);
	}

	// Update is called once per frame
	void Update () {
	}

	public void PlayMusic(AudioClip clip){
		musicSource.clip = clip;
		musicSource.loop = false;
		musicSource.Play ();
	}
	public void PlayMusicLoop(AudioClip clip){
		musicSource.clip = clip;
		musicSource.loop = true;
		musicSource.Play ();
	}
	public void PlaySingle (AudioClip clip, bool loop) {
		if (loop) {
			// With loop true, the clip starts only if the effect source is idle, so a caller
			// repeating this every frame does not restart it.
			if (!effectSource.isPlaying) {
				effectSource.clip = clip;
				effectSource.loop = false;
				effectSource.Play ();
			}
		} else {
			effectSource.clip = clip;
			effectSource.loop = false;
			effectSource.Play ();
		}
	}

	public void PlaySingleLoop (AudioClip clip) {
		effectSource.clip = clip;
		effectSource.loop = true;
		effectSource.Play ();
	}


	public void StopSingle(AudioClip clip) {
		effectSource.clip = clip;
		effectSource.loop = true;
		effectSource.Stop();
	}
}
