using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Counts entries of XaPhong-tagged colliders into this trigger, and plays a sound and the soap
/// object's particles on each one. On the thirtieth entry it sets drag2.check2 to false and swaps
/// the tocNhuom sprite. It then runs DelayTime, which spawns the effect, triggers Cuoi on NvChinh,
/// slides the parent off to (2.9, -6), activates actionNext and destroys the parent.
/// </summary>
public class XaPhong : MonoBehaviour
{
    int dem;
    public Dragable2 drag2;
    public GameObject actionNext;
    public Sprite tocNhuomSp;
    public GameObject tocNhuom;
    public GameObject effect;
    public AudioClip audioClip;
    // Use this for initialization
    void Start()
    {
        dem = 0;
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "XaPhong")
        {
            AudioManager.audioManager.PlaySingle(audioClip, true);
            col.gameObject.GetComponent<ParticleSystem>().Play();
            dem++;
            // The exact test against 30 starts the finish only once. Later entries still play
            // sound and particles until the parent is destroyed.
            if (dem == 30)
            {
                drag2.check2 = false;
                tocNhuom.GetComponent<SpriteRenderer>().sprite = tocNhuomSp;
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
