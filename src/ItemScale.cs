/*
 * Pulses the objects in listItemScale one at a time, forever. A coroutine started in Start scales
 * the current item to 0.8 and back to 1 twice, with each tween lasting 0.5 s. It then waits 1 s
 * more before moving on, so each item takes 2.5 s before the loop returns to the first.
 */
using UnityEngine;
using System.Collections;

public class ItemScale : MonoBehaviour {

    public GameObject[] listItemScale;

    bool check;
    void Start() {

        StartCoroutine(DelayTime());
	}
	
	// Update is called once per frame
	void Update () {
	    
	}

    IEnumerator DelayTime() {
        while (true) {
            for (int i = 0; i < listItemScale.Length; i++) {
                iTween.ScaleTo(listItemScale[i], iTween.Hash("scale", new Vector3(0.8f, 0.8f), "time", 0.5f, "easetype", iTween.EaseType.linear));
                yield return new WaitForSeconds(0.5f);
                iTween.ScaleTo(listItemScale[i], iTween.Hash("scale", new Vector3(1f, 1f), "time", 0.5f, "easetype", iTween.EaseType.linear));
                yield return new WaitForSeconds(0.5f);
                iTween.ScaleTo(listItemScale[i], iTween.Hash("scale", new Vector3(0.8f, 0.8f), "time", 0.5f, "easetype", iTween.EaseType.linear));
                yield return new WaitForSeconds(0.5f);
                iTween.ScaleTo(listItemScale[i], iTween.Hash("scale", new Vector3(1f, 1f), "time", 0.5f, "easetype", iTween.EaseType.linear));
                yield return new WaitForSeconds(1f);
            }
        }
    }
}
