/*
 * Counts trigger contacts from objects tagged "XaPhong", each playing a sound and that object's
 * particles. On the 180th contact it disables dragging and hides vetBan. It then spawns a
 * five-second effect, triggers "Cuoi" on NvChinh, tweens the parent offscreen, and a second later
 * activates actionNext and destroys the parent.
 */
using UnityEngine;
using System.Collections;

public class DauGoi_Zebra : MonoBehaviour
{
    int dem;
    public Dragable2 drag2;

    public GameObject effect;
    public GameObject actionNext;
    public GameObject vetBan;
    public AudioClip audioClip;
    void Start()
    {

    }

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
            // Equality rather than >= means the finish runs once, while later contacts keep
            // raising dem.
            if (dem == 180)
            {
                drag2.check2 = false;
                vetBan.SetActive(false);
                StartCoroutine(DelayTime());
            }
        }
    }
    IEnumerator DelayTime()
    {
        GameObject effectClone2 = Instantiate(effect, Vector3.zero, Quaternion.identity) as GameObject;
        Destroy(effectClone2, 5f);
        GameObject.Find("NvChinh").GetComponent<Animator>().SetTrigger("Cuoi");
        iTween.MoveTo(this.transform.parent.gameObject, iTween.Hash("position", new Vector3(2.9f, -6.0f), "time", 1f, "easetype", iTween.EaseType.easeInBack));
        // Matches the one-second tween, so the parent is destroyed only after its move.
        yield return new WaitForSeconds(1f);
        actionNext.SetActive(true);
        Destroy(this.transform.parent.gameObject);
    }

}
