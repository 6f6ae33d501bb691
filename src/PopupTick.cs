/*
 * Switches on each tick in array order, 0.5 s apart, then a second after the last tick it shows
 * the panel and hides this object's parent.
 */
using UnityEngine;
using System.Collections;

public class PopupTick : MonoBehaviour {
	public GameObject[] tick;
	public GameObject panel;
	// Use this for initialization
	void Start () {
		ShowTick ();
	}

	void ShowTick(){
		float tichTeChap = 0;
		for (int i = 0; i < tick.Length; i++) {
			StartCoroutine (_wait (tichTeChap, tick[i]));
			tichTeChap += 0.5f;
		}
	}

	IEnumerator _wait(float time, GameObject obj){
		yield return new WaitForSeconds (time);
		obj.SetActive (true);

		// Only the last tick's coroutine passes this test; with 4 ticks, that is the one delayed
		// 1.5 s.
		if (time >= 0.5f * (tick.Length - 1)) {
			yield return new WaitForSeconds (1f);
			panel.SetActive (true);
			transform.parent.gameObject.SetActive (false);
		}
	}

	void Update () {

	}
}
