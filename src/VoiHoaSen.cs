using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Counts soap bubbles rinsed by the shower head; once sttXaPhong of them are rinsed it finishes
/// and returns to the first background.
/// </summary>
public class VoiHoaSen : MonoBehaviour
{
    public Dragable2 drag2;
    int dem;
    bool check;
    public GameObject actionNext;
    public GameObject panel;
    public GameObject bg1;
    public GameObject bg2;
    public GameObject nvChinh;
    public GameObject nuocTrenDau;
    public GameObject effect;
    public int sttXaPhong;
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
            if (nuocTrenDau != null) {
                nuocTrenDau.SetActive(true);
            }
            dem++;
            // Disabling the bubble's collider keeps any one bubble from being counted twice.
            col.gameObject.GetComponent<CircleCollider2D>().enabled = false;
            col.gameObject.GetComponent<ParticleSystem>().loop = false;
            // If sttXaPhong is zero or less, the first bubble finishes the step. The box collider
            // stays on for five more seconds; check keeps later bubbles from finishing it again.
            if (dem >= sttXaPhong && !check)
            {
                check = true;
                StartCoroutine(DelayTime());
            }
        }
    }
    IEnumerator DelayTime()
    {
        // The five-second delay lets the stopped particle loops die away before the scene changes.
        yield return new WaitForSeconds(5f);
        transform.GetComponent<BoxCollider2D>().enabled = false;
        GameObject effectClone = Instantiate(effect, Vector3.zero, Quaternion.identity) as GameObject;
        Destroy(effectClone, 5);
        GameObject.Find("NvChinh").GetComponent<Animator>().SetTrigger("Cuoi");
        drag2.check2 = false;
        iTween.MoveTo(transform.parent.gameObject, iTween.Hash("position", new Vector3(2.9f, -6.0f), "time", 1f, "easetype", iTween.EaseType.easeInBack));
        yield return new WaitForSeconds(2f);
        panel.SetActive(true);
        panel.GetComponent<Animator>().SetTrigger("FadeOut");
        yield return new WaitForSeconds(1.5f);
        bg1.SetActive(true);
        bg2.SetActive(false);
        actionNext.SetActive(true);
        if (nvChinh != null)
        {
            iTween.MoveTo(nvChinh, iTween.Hash("position", new Vector3(0, -1.82f), "time", 0.01f, "easetype", iTween.EaseType.linear));
            iTween.ScaleTo(nvChinh, iTween.Hash("scale", new Vector3(1, 1), "time", 0.01f, "easetype", iTween.EaseType.linear));
        }
        // The panel is turned off once the fade-in has played.
        panel.GetComponent<Animator>().SetTrigger("FadeIn");
        yield return new WaitForSeconds(1.2f);
        panel.SetActive(false);
    }
}
