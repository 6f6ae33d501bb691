using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// A straw: dragging drains the cup; after the fourth emptied cup the scene switches canvases
/// behind a fade.
/// </summary>
public class HutNuoc : MonoBehaviour
{
    public AudioClip audioClip;
    public GameObject canvas;
    public GameObject canvas1;
    public GameObject panel;
	// Use this for initialization
	void Start ()
    {
        dem = 0;
	}
	
	// Update is called once per frame
	void Update ()
    {
	    
	}
    /// <summary>
    /// Static, so the count is shared across all straws and reset to zero whenever any straw
    /// starts.
    /// </summary>
    static int dem;
    static bool check;
    private void OnMouseDrag()
    {
        transform.parent.GetChild(1).GetComponent<Image>().fillAmount -= 0.01f;
        AudioManager.audioManager.PlaySingle(audioClip, true);
        if(transform.parent.GetChild(1).GetComponent<Image>().fillAmount <= 0)
        {
            GetComponent<CircleCollider2D>().enabled = false;
            AudioManager.audioManager.StopSingle(audioClip);
            // The cup counts as finished only on the next mouse-up, so each cup is added once.
            check = true;
        }
    }
    private void OnMouseUp()
    {
        if(check == true)
        {
            dem++;
            check = false;
            if(dem >= 4)
            {
                StartCoroutine(DelayTime());
            }
        }
    }
    IEnumerator DelayTime()
    {
        panel.SetActive(true);
        panel.GetComponent<Animator>().SetTrigger("FadeOut");
        yield return new WaitForSeconds(1.2f);
        // The new canvas turns on while the screen is faded, and the old one turns off after the
        // fade-in begins.
        canvas1.SetActive(true);
        panel.GetComponent<Animator>().SetTrigger("FadeIn");
        canvas.SetActive(false);
    }
}
