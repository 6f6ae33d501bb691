/*
 * Each frame, copies the active state of the first child onto the Animator of the second child,
 * enabling it while that child is shown and disabling it otherwise; a second child without an
 * Animator is left alone.
 */
using UnityEngine;

public class CheckItemMove : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
        if (transform.GetChild(0).gameObject.activeSelf)
        {
            if (transform.GetChild(1).GetComponent<Animator>() != null)
            {
                transform.GetChild(1).GetComponent<Animator>().enabled = true;
            }
        }
        else
        {
            if (transform.GetChild(1).GetComponent<Animator>() != null)
            {
                transform.GetChild(1).GetComponent<Animator>().enabled = false;
            }
        }
    }
}
