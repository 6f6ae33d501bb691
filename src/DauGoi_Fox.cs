/*
 * Counts how often an object tagged "XaPhong" enters this trigger, playing a clip and that
 * object's particle system each time. On the 150th entry, drag2 stops dragging and DelayTime
 * spawns effect, fires "Cuoi" on "NvChinh", moves the parent off over one second, activates
 * actionNext and destroys the parent.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class DauGoi_Fox : MonoBehaviour
{
    /// <summary>
    /// Per instance, not static, so each copy counts on its own from zero.
    /// </summary>
    int dem;
    public Dragable2 drag2;
    public GameObject actionNext;
    public GameObject effect;
    public AudioClip audioClip;
	// Use this for initialization
	void Start ()
    {
        dem = 0;
	}
	
	// Update is called once per frame
	void Update ()
    {
		
	}
    private void OnTriggerEnter2D(Collider2D col)
    {
        if(col.gameObject.tag =="XaPhong")
        {
            AudioManager.audioManager.PlaySingle(audioClip, true);
            col.gameObject.GetComponent<ParticleSystem>().Play();
            dem++;
            // Exact equality, so the finish starts only once; later entries still play sound and
            // count.
            if(dem == 150)
            {
                drag2.check2 = false;
                StartCoroutine(DelayTime());
            }
        }
    }
    IEnumerator DelayTime()
    {
        GameObject effectClone2 = Instantiate(effect, Vector3.zero, Quaternion.identity) as GameObject;
        Destroy(effectClone2, 5);
        GameObject.Find("NvChinh").GetComponent<Animator>().SetTrigger("Cuoi");
        iTween.MoveTo(transform.parent.gameObject, iTween.Hash("position", new Vector3(2.9f, -6f), "time", 1f, "easetype", iTween.EaseType.easeInBack));
        yield return new WaitForSeconds(1f);
        actionNext.SetActive(true);
        // Destroying the parent also removes this object, since it is a child.
        Destroy(transform.parent.gameObject);
    }
}
