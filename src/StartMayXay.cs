/*
 * Each frame, mirrors child 0's active state: the collider, and the Animator if there is one, are
 * on while child 0 is active and off otherwise. A tap hides child 0, shows child 1, starts nuoc's
 * Animator, hides nuoc1 and plays a clip; five seconds later nuoc's Animator stops and actionNext
 * is activated.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class StartMayXay : MonoBehaviour
{
    public GameObject nuoc;
    public GameObject nuoc1;
    public GameObject actionNext;
    public AudioClip audioClip;
	// Use this for initialization
	void Start ()
    {
		
	}
	
	// Update is called once per frame
	void Update ()
    {
        if (transform.GetChild(0).gameObject.activeSelf)
        {
            GetComponent<CircleCollider2D>().enabled = true;
            if (GetComponent<Animator>() != null)
            {
                GetComponent<Animator>().enabled = true;
            }
        }
        else
        {
            GetComponent<CircleCollider2D>().enabled = false;
            if (GetComponent<Animator>() != null)
            {
                GetComponent<Animator>().enabled = false;
                // Resets the scale the paused Animator may have left mid-animation; new Vector3(1,
                // 1) sets z to 0.
                transform.localScale = new Vector3(1, 1);
            }
        }
	}
    private void OnMouseDown()
    {
        // Hiding child 0 makes the next Update disable the collider, which blocks further taps.
        transform.GetChild(0).gameObject.SetActive(false);
        transform.GetChild(1).gameObject.SetActive(true);
        nuoc.GetComponent<Animator>().enabled = true;
        nuoc1.SetActive(false);
        StartCoroutine(DelayTime());
    }
    IEnumerator DelayTime()
    {
        AudioManager.audioManager.PlaySingle(audioClip, false);
        yield return new WaitForSeconds(5);
        nuoc.GetComponent<Animator>().enabled = false;
        actionNext.SetActive(true);
    }
}
