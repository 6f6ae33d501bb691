using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Wiping step: each entry of a VetBan-tagged collider lowers the alpha of every sprite in
/// listVetBan by 0.01 and plays a sound. Once faded, it disables its collider, sets drag2.check2 to
/// false and runs DelayTime. DelayTime spawns the effect, slides the parent away, activates
/// actionNext and destroys this object rather than its parent.
/// </summary>
public class KhanLau : MonoBehaviour
{
    public GameObject[] listVetBan;
    public Dragable2 drag2;
    public GameObject effect;
    public GameObject actionNext;
    public AudioClip audioClip;
    Color color1;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "VetBan")
        {
            for (int i = 0; i < listVetBan.Length; i++)
            {
                color1 = listVetBan[i].GetComponent<SpriteRenderer>().color;
                color1.a -= 0.01f;
                listVetBan[i].GetComponent<SpriteRenderer>().color = color1;
            }
            AudioManager.audioManager.PlaySingle(audioClip, true);
            // color1 holds only the last sprite's color, so that sprite decides the finish. From
            // alpha 1 this takes about 100 entries. With an empty listVetBan, color1 keeps its
            // default alpha of 0 and the first entry finishes.
            if (color1.a <= 0f)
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
        iTween.MoveTo(transform.parent.gameObject, iTween.Hash("position", new Vector3(2.9f, -6.0f), "time", 1f, "easetype", iTween.EaseType.easeInBack));
        yield return new WaitForSeconds(1);
        actionNext.SetActive(true);
        Destroy(gameObject);
    }
}
