/*
 * Cutting step: each entry of a CatToc-tagged collider spawns a random falling-hair piece here,
 * which is removed after five seconds, and plays a sound. After six entries it disables its own
 * collider and gives the touched object the tocMoi sprite with its first child hidden. It then
 * sets drag2.check2 to false and runs DelayTime, which celebrates, slides the parent away,
 * activates actionNext and destroys the parent.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class KeoCatToc : MonoBehaviour
{
    int dem;
    public Sprite tocMoi;
    public GameObject[] listTocRoi;
    public Dragable2 drag2;
    public GameObject actionNext;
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
        if (col.gameObject.tag == "CatToc")
        {
            // Integer Random.Range excludes its upper bound, so only indices 0 to 2 are picked and
            // listTocRoi needs at least three entries.
            GameObject rInstance = Instantiate(listTocRoi[Random.Range(0, 3)], new Vector3(transform.position.x, transform.position.y), Quaternion.identity) as GameObject;
            Destroy(rInstance, 5);
            dem++;
            AudioManager.audioManager.PlaySingle(audioClip, true);
            if (dem >= 6)
            {
                // Turning off the collider stops further entries, so the finish runs once even
                // though the test is >= 6.
                transform.GetComponent<CircleCollider2D>().enabled = false;
                col.gameObject.GetComponent<SpriteRenderer>().sprite = tocMoi;
                col.gameObject.transform.GetChild(0).gameObject.SetActive(false);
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
