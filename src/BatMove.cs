/*
 * While an object tagged "Bat" stays in this trigger, it shows effect, plays a looping clip and
 * fills the nuoc image a little each physics callback. When full, dragging and the collider are
 * switched off and DelayTime runs a timed finish: it spawns effect1, slides this object to a fixed
 * point, shows nap after one second and banTayChiNut after another, if it is assigned.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Holoville.HOTween;
using Holoville.HOTween.Plugins;
public class BatMove : MonoBehaviour
{
    public GameObject effect;
    public Image nuoc;
    public GameObject nap;
    public GameObject banTayChiNut;
    public AudioClip audioClip;
    public GameObject effect1;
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
        if(col.gameObject.tag =="Bat")
        {
            effect.SetActive(true);
            // 0.005 per stay callback, so going from empty to full takes 200 callbacks.
            nuoc.fillAmount += 0.005f;
            AudioManager.audioManager.PlaySingle(audioClip, true);
            if(nuoc.fillAmount >= 1)
            {
                // Turning the collider off ends further stay callbacks, so DelayTime does not
                // start again on later frames.
                GetComponent<CircleCollider2D>().enabled = false;
                GetComponent<Dragable2>().check2 = false;
                StartCoroutine(DelayTime());
            }
        }
    }
    /// <summary>
    /// Hides the effect whatever the tag of the leaving collider.
    /// </summary>
    private void OnTriggerExit2D(Collider2D col)
    {
        effect.SetActive(false);
    }
    IEnumerator DelayTime()
    {
        GameObject effectClone2 = Instantiate(effect1, new Vector3(-2.28f, 0.03f), Quaternion.identity) as GameObject;
        Destroy(effectClone2, 5);
        iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(6.95f, 0.05f), "time", 1f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(1f);
        nap.SetActive(true);
        yield return new WaitForSeconds(1f);
        if (banTayChiNut != null)
        {
            banTayChiNut.SetActive(true);
        }
    }
}
