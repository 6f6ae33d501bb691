using UnityEngine;
using System.Collections;

public class Delay_Time : MonoBehaviour {
	public AudioClip audioClip;

	public GameObject actionNext;
	public float timeDelay;

	// Use this for initialization
	void Start () {
		StartCoroutine (DelayTime());
	}

	// Update is called once per frame
	void Update () {

	}

	/// <summary>
	/// The clip starts at once; actionNext appears timeDelay seconds later unless this object is
	/// deactivated first.
	/// </summary>
	IEnumerator DelayTime()
	{

		AudioManager.audioManager.PlaySingle (audioClip, false);
		yield return new WaitForSeconds (timeDelay);
		actionNext.SetActive (true);
	}

}
