using UnityEngine;

public class CheckNotTouch : MonoBehaviour {

	float timer;
	public AudioClip audioClip;
	private float delayTimer = 10;

	// Use this for initialization
	void Start () {
		timer = delayTimer;
	}
	
	// Update is called once per frame
	void Update () {
		timer -= Time.deltaTime;
		// After ten idle seconds this runs every frame; PlaySingle skips while a clip still plays.
		if (timer < 0)
		{
			AudioManager.audioManager.PlaySingle(audioClip, true);
		}
		if (Input.GetMouseButtonDown(0))
		{
			timer = delayTimer;
		}
	}
}
