/*
 * While a collider tagged "MongTay" stays in this trigger, vetmongTay is shown and that collider's
 * own sprite grows 0.005 more opaque per callback, with a looping clip. At full opacity, this
 * collider and drag2's dragging are switched off. DelayTime spawns effect, moves the parent off
 * over one second, then activates actionNext and destroys this object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Holoville.HOTween;
public class DuaMongTay : MonoBehaviour
{
    public Dragable2 drag2;
    public GameObject effect;
    public GameObject actionNext;
    public GameObject vetmongTay;
    public AudioClip audioClip;
	// Use this for initialization
	void Start ()
    {
		
	}
	
	// Update is called once per frame
	void Update ()
    {
		
	}
    private void OnTriggerStay2D(Collider2D col)
    {
        if(col.gameObject.tag =="MongTay")
        {
            vetmongTay.SetActive(true);
            // The colour read and written is the incoming object's, not this object's.
            Color a = col.gameObject.GetComponent<SpriteRenderer>().color;
            a.a += 0.005f;
            col.gameObject.GetComponent<SpriteRenderer>().color = a;
            AudioManager.audioManager.PlaySingle(audioClip, true);
            // From alpha 0, this holds after 200 callbacks.
            if (a.a >= 1)
            {
                GetComponent<CircleCollider2D>().enabled = false;
                StartCoroutine(DelayTime());
                drag2.check2 = false;
            }
        }
    }
    IEnumerator DelayTime()
    {
        GameObject effectClone2 = Instantiate(effect, Vector3.zero, Quaternion.identity) as GameObject;
        Destroy(effectClone2, 5);
        iTween.MoveTo(transform.parent.gameObject, iTween.Hash("position", new Vector3(2.9f, -6f), "time", 1f, "easetype", iTween.EaseType.easeInBack));
        yield return new WaitForSeconds(1f);
        actionNext.SetActive(true);
        Destroy(gameObject);
    }
}
