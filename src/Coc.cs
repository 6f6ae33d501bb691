/*
 * Each cup fills its child-1 image by 0.01 per callback while a "Bat" object stays in its trigger,
 * showing the Bat's child 0 during the pour and hiding it on exit. A full cup, after 100
 * callbacks, disables its collider, shows child 3, spawns effect and bumps the counter shared by
 * all cups. When the fourth cup fills, the Bat stops dragging, moves off and is destroyed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Holoville.HOTween;
using Holoville.HOTween.Plugins;
public class Coc : MonoBehaviour
{
    /// <summary>
    /// Static, so it is shared by every cup and reset to zero whenever any cup starts.
    /// </summary>
    private static int dem;
    public GameObject effect;
    public AudioClip audioClip;
    bool check;
	// Use this for initialization
	void Start ()
    {
        check = false;
        dem = 0;
	}
	
	// Update is called once per frame
	void Update ()
    {
		
	}
    private void OnTriggerStay2D(Collider2D col)
    {
        if(col.gameObject.tag == "Bat")
        {
            col.gameObject.transform.GetChild(0).gameObject.SetActive(true);
            transform.GetChild(1).GetComponent<Image>().fillAmount += 0.01f;
            AudioManager.audioManager.PlaySingle(audioClip, true);
            if (transform.GetChild(1).GetComponent<Image>().fillAmount >= 1)
            {
                // With the collider off, a full cup gets no more stay callbacks, so it adds to dem
                // only once.
                GetComponent<CircleCollider2D>().enabled = false;
                transform.GetChild(3).gameObject.SetActive(true);
                GameObject effectClone2 = Instantiate(effect, transform.position, Quaternion.identity) as GameObject;
                Destroy(effectClone2, 5);
                dem++;
                // Exact equality, so the finish runs once, on the fourth full cup across all cups.
                if(dem == 4)
                {
                    check = true;
                    col.gameObject.GetComponent<Dragable2>().check2 = false;
                    // The Bat's collider is passed in so the coroutine, running on this cup, can
                    // move and destroy that object.
                    StartCoroutine(DelayTime(col));
                    
                }
            }
        }
    }
    IEnumerator DelayTime(Collider2D col)
    {
        iTween.MoveTo(col.gameObject, iTween.Hash("position", new Vector3(2.9f, -6f), "time", 1f, "easetype", iTween.EaseType.easeInBack));
        yield return new WaitForSeconds(1f);
        Destroy(col.gameObject);
    }
    private void OnTriggerExit2D(Collider2D col)
    {
        if(col.gameObject.tag == "Bat")
        {
            col.gameObject.transform.GetChild(0).gameObject.SetActive(false);
        }
    }
}
