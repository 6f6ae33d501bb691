using System.Collections;
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// Each tap opens one item and lifts its first child; the fifth opening, counted across all
/// instances, starts the background move.
/// </summary>
public class LoXo : MonoBehaviour
{
    public GameObject moveBackGround;
    static int dem;
    bool check;
    public AudioClip audioClip; 
	// Use this for initialization
	void Start ()
    {
        dem = 0;
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}
    private void OnMouseDown()
    {
        // check keeps repeated taps from opening and counting the same item again.
        if (!check)
        {
            check = true;
            StartCoroutine(DelayTime());
        }
    }
    IEnumerator DelayTime()
    {
        GetComponent<Animator>().enabled = true;
        yield return new WaitForSeconds(0.5f);
        iTween.MoveTo(transform.GetChild(0).gameObject, iTween.Hash("position", new Vector3(transform.GetChild(0).position.x, 6f), "time", 1f, "easetype", iTween.EaseType.linear));
        AudioManager.audioManager.PlaySingle(audioClip, false);
        yield return new WaitForSeconds(0.5f);
        transform.GetChild(1).gameObject.SetActive(true);
        dem++;
        // Exact equality, so the background is enabled only once, on the fifth opened item.
        if(dem == 5)
        {
            moveBackGround.SetActive(true);
        }
    }
}
