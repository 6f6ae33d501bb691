using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Each stroke of the razor over the Rau area fades it by 0.1 and drops a random cut-hair piece.
/// </summary>
public class MayCatToc_Mk : MonoBehaviour
{
    public GameObject rau;
    public GameObject[] listTocRoi;
    public GameObject actionNext;
    public Dragable2 drag2;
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

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "Rau")
        {
            AudioManager.audioManager.PlaySingle(audioClip, false);
            // The piece spawns one unit to the left of and 0.4 units above the razor, and only the
            // first three prefabs are ever chosen.
            GameObject rInstance = Instantiate(listTocRoi[Random.Range(0, 3)], new Vector3(transform.position.x - 1, transform.position.y + 0.4f), Quaternion.identity) as GameObject;
            Destroy(rInstance, 5);

            Color color1 = rau.GetComponent<SpriteRenderer>().color;
            color1.a -= 0.1f;
            rau.GetComponent<SpriteRenderer>().color = color1;
            // From full alpha this takes about ten contacts. The collider is never disabled, so
            // check2, already false after the first finish, keeps further contacts from finishing
            // again.
            if (color1.a <= 0f && drag2.check2)
            {
                drag2.check2 = false;
                StartCoroutine(DelayTime());
                // Passes null to PlayMusic when the job is done.
                AudioManager.audioManager.PlayMusic(null);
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
