using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Combing step run by OnTriggerStay2D: every physics step in which a Toc-tagged collider overlaps
/// this one lowers the alpha of both toc and nuoc by 0.01 and plays a sound. When both are faded it
/// disables its collider, sets drag2.check2 to false and runs DelayTime. DelayTime celebrates on
/// NvChinh, slides the parent away, activates actionNext and destroys the parent.
/// </summary>
public class Luoc : MonoBehaviour
{
    public GameObject nuoc;
    public GameObject toc;
    public Dragable2 drag2;
    public GameObject actionNext;
    public GameObject effect;
    public AudioClip audioClip;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerStay2D(Collider2D col)
    {
        if (col.gameObject.tag== "Toc")
        {
            Color color1 = toc.GetComponent<SpriteRenderer>().color;
            color1.a -= 0.01f;
            toc.GetComponent<SpriteRenderer>().color = color1;

            Color color2 = nuoc.GetComponent<SpriteRenderer>().color;
            color2.a -= 0.01f;
            nuoc.GetComponent<SpriteRenderer>().color = color2;
            AudioManager.audioManager.PlaySingle(audioClip, true);
            // Both sprites must be faded. Starting from alpha 1, each needs about 100 overlapping
            // physics steps. Disabling the collider then ends the stay callbacks, so DelayTime
            // starts once.
            if (color2.a <= 0f && color1.a <= 0f)
            {
                transform.GetComponent<CircleCollider2D>().enabled = false;
                drag2.check2 = false;
                StartCoroutine(DelayTime());
            }
        }
    }
    IEnumerator DelayTime()
    {
        GameObject effectClone = Instantiate(effect, Vector3.zero, Quaternion.identity) as GameObject;
        Destroy(effectClone, 5);
        GameObject.Find("NvChinh").GetComponent<Animator>().SetTrigger("Cuoi");
        iTween.MoveTo(transform.parent.gameObject, iTween.Hash("position", new Vector3(2.9f, -6.0f), "time", 1f, "easetype", iTween.EaseType.easeInBack));
        yield return new WaitForSeconds(1);
        actionNext.SetActive(true);
        Destroy(transform.parent.gameObject);
    }
}
