using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Drying step run by OnTriggerStay2D: while a Toc-tagged collider overlaps, each physics step
/// lowers nuoc's alpha by 0.005 and raises tocRoi's alpha by 0.01. When nuoc is faded it disables
/// its collider, runs DelayTime and sets drag2.check2 to false. DelayTime celebrates, slides the
/// parent away, activates actionNext and destroys this object.
/// </summary>
public class MaySay : MonoBehaviour
{
    public GameObject nuoc;
    public GameObject tocRoi;
    public Dragable2 drag2;
    public GameObject actionNext;
    public GameObject effect;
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
        if (col.gameObject.tag == "Toc")
        {
            Color color1 = nuoc.GetComponent<SpriteRenderer>().color;
            color1.a -= 0.005f;
            nuoc.GetComponent<SpriteRenderer>().color = color1;

            Color color2 = tocRoi.GetComponent<SpriteRenderer>().color;
            color2.a += 0.01f;
            tocRoi.GetComponent<SpriteRenderer>().color = color2;
            // Only nuoc decides the finish, and from alpha 1 that takes about 200 steps. tocRoi
            // gains twice as much per step, so from 0 it reaches full alpha after about 100.
            if (color1.a <= 0f)
            {
                transform.GetComponent<CircleCollider2D>().enabled = false;
                StartCoroutine(DelayTime());
                drag2.check2 = false;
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
        Destroy(gameObject);
    }
}
