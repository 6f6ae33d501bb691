/*
 * Reveals objects in sequence at start: sao1 after 0.5 s, sao2 0.5 s later, and sao3 after a
 * further 0.5 s only if a random roll succeeds.
 */
using UnityEngine;
using System.Collections;

public class PanelFinish : MonoBehaviour {
	public GameObject sao3;
	public GameObject sao1;
	public GameObject sao2;

	// Use this for initialization
	void Start () {
		StartCoroutine (DelayTime());
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	IEnumerator DelayTime(){
		yield return new WaitForSeconds (0.5f);
		sao1.SetActive (true);
		yield return new WaitForSeconds (0.5f);
		sao2.SetActive (true);
		yield return new WaitForSeconds (0.5f);
		// The integer Range excludes 5, so rad is 0 to 4; values 2 to 4 give sao3 a 3-in-5 chance.
		var rad = Random.Range (0, 5);
		if (rad >= 2) {
			sao3.SetActive (true);
		}

	}


}
