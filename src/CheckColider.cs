/*
 * While a collider tagged "Toc" stays in the trigger, the nuoc sprite's alpha rises by 0.005 per
 * callback and a looping clip plays. At full opacity, the edge collider and drag2's dragging are
 * switched off. DelayTime then spawns effect at the origin, fires "Cuoi" on the object named
 * "NvChinh", moves the parent away over one second, activates actionNext and destroys this object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class CheckColider : MonoBehaviour
{
    public GameObject nuoc;
    public Dragable2 drag2;
    public GameObject actionNext;
    public GameObject effect;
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
        if(col.gameObject.tag =="Toc")
        {
            Color color = nuoc.GetComponent<SpriteRenderer>().color;
            color.a += 0.005f;
            nuoc.GetComponent<SpriteRenderer>().color = color;
            AudioManager.audioManager.PlaySingle(audioClip, true);
            // Starting from alpha 0, this is reached after 200 callbacks.
            if(color.a >= 1)
            {
                GetComponent<EdgeCollider2D>().enabled = false;
                StartCoroutine(DelayTime());
                drag2.check2 = false;
            }
        }
    }
    IEnumerator DelayTime()
    {
        GameObject effectClone2 = Instantiate(effect, Vector3.zero, Quaternion.identity) as GameObject;
        Destroy(effectClone2, 5);
        GameObject.Find("NvChinh").GetComponent<Animator>().SetTrigger("Cuoi");
        iTween.MoveTo(transform.parent.gameObject, iTween.Hash("position", new Vector3(2.9f, -6f), "time", 1f, "easetype", iTween.EaseType.easeInBack));
        yield return new WaitForSeconds(1f);
        actionNext.SetActive(true);
        // Only this object is destroyed; the parent that was moved away remains.
        Destroy(gameObject);
    }
}
