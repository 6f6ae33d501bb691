using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Scene transition that runs on its own from Start. After one second, panel fades out, bg1 is
/// swapped for bg2, optional objects are switched on and the main character is placed for the
/// chosen animal. Then panel fades back in and is hidden, and five seconds later movebg is
/// activated if set.
/// </summary>
public class MoveBackground : MonoBehaviour
{
    public GameObject bg1;
    public GameObject bg2;
    public GameObject actionNext;
    public GameObject panel;
    public GameObject nvChinh;
    public GameObject anhSang;
    public GameObject movebg;
    /// <summary>
    /// Selects the position and scale that nvChinh gets after the swap.
    /// </summary>
    public enum Animal { ConKhi, ConCu, ConCu1, ConNgua }
    public Animal animal;
    void Start()
    {
        StartCoroutine(DelayTime());
    }
    void Update()
    {

    }
    IEnumerator DelayTime()
    {
        yield return new WaitForSeconds(1);
        panel.SetActive(true);
        panel.GetComponent<Animator>().SetTrigger("FadeOut");
        // Waits 1.2 seconds after FadeOut before swapping backgrounds, so the change is made while
        // the panel is up.
        yield return new WaitForSeconds(1.2f);
        bg1.SetActive(false);
        bg2.SetActive(true);
        // actionNext, anhSang, nvChinh and movebg are optional and skipped when null; panel, bg1
        // and bg2 must be set.
        if (actionNext != null)
        {
            actionNext.SetActive(true);
        }
        if (anhSang != null) {
            anhSang.SetActive(true);
        }
        if (nvChinh != null)
        {
            switch (animal)
            {
                case Animal.ConKhi:
                    // A 0.01-second tween places the character almost at once, while the panel
                    // still covers it.
                    iTween.MoveTo(nvChinh, iTween.Hash("position", new Vector3(-0.63f, -3.75f), "time", 0.01f, "easetype", iTween.EaseType.linear));
                    iTween.ScaleTo(nvChinh, iTween.Hash("scale", new Vector3(1.5f, 1.5f), "time", 0.01f, "easetype", iTween.EaseType.linear));
                    break;
                case Animal.ConCu:
                    iTween.MoveTo(nvChinh, iTween.Hash("position", new Vector3(0f, -2.5f), "time", 0.01f, "easetype", iTween.EaseType.linear));
                    iTween.ScaleTo(nvChinh, iTween.Hash("scale", new Vector3(1.5f, 1.5f), "time", 0.01f, "easetype", iTween.EaseType.linear));
                    break;
                case Animal.ConCu1:
                    iTween.MoveTo(nvChinh, iTween.Hash("position", new Vector3(0f, -2.05f), "time", 0.01f, "easetype", iTween.EaseType.linear));
                    iTween.ScaleTo(nvChinh, iTween.Hash("scale", new Vector3(1f, 1f), "time", 0.01f, "easetype", iTween.EaseType.linear));
                    break;
                // ConNgua only moves the character and leaves its scale as it is.
                case Animal.ConNgua:
                    iTween.MoveTo(nvChinh, iTween.Hash("position", new Vector3(2.11f, -4.43f), "time", 0.01f, "easetype", iTween.EaseType.linear));
                    break;
            }
        }
        panel.GetComponent<Animator>().SetTrigger("FadeIn");
        yield return new WaitForSeconds(1.2f);
        panel.SetActive(false);
        // movebg appears 8.4 seconds after Start: 1 + 1.2 + 1.2 + 5.
        yield return new WaitForSeconds(5);
        if (movebg != null)
        {
            movebg.SetActive(true);
        }
    }
}
