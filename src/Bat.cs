/*
 * Counts fruit deliveries into this object: when a fruit tagged QuaCam, QuaChuoi, QuaDao, QuaDau,
 * QuaDau1 or QuaDua enters its trigger, the fruit is hidden, a matching child of this object is
 * shown and a clip plays. Each fruit adds one to a static counter, and from the sixth fruit on,
 * mayXay is activated. The counter is shared by every instance and reset by each instance's Start.
 */
using UnityEngine;
public class Bat : MonoBehaviour
{
    /// <summary>
    /// Static, so it is one tally for all instances; a Start on any instance zeroes it.
    /// </summary>
    private static int dem;
    public GameObject mayXay;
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
        // Tag to child index: QuaDau 1, QuaDua 2, QuaCam 3, QuaDau1 4, QuaDao 5, QuaChuoi 6, so
        // this object needs at least seven children.
        if(col.gameObject.tag =="QuaCam")
        {
            transform.GetChild(3).gameObject.SetActive(true);
            // Hiding the fruit stops its collider from entering again and being counted twice.
            col.gameObject.SetActive(false);
            AudioManager.audioManager.PlaySingle(audioClip, false);
            dem++;
            // Uses >= rather than ==, so mayXay is set active again on every fruit after the
            // sixth.
            if(dem >= 6)
            {
                mayXay.SetActive(true);
            }
        }
        if (col.gameObject.tag == "QuaChuoi")
        {
            transform.GetChild(6).gameObject.SetActive(true);
            col.gameObject.SetActive(false);
            AudioManager.audioManager.PlaySingle(audioClip, false);
            dem++;
            if (dem >= 6)
            {
                mayXay.SetActive(true);
            }
        }
        if (col.gameObject.tag == "QuaDao")
        {
     
            AudioManager.audioManager.PlaySingle(audioClip, false);
            transform.GetChild(5).gameObject.SetActive(true);
            col.gameObject.SetActive(false);
            dem++;
            if (dem >= 6)
            {
                mayXay.SetActive(true);
            }
        }
        if (col.gameObject.tag == "QuaDau")
        {
     
            AudioManager.audioManager.PlaySingle(audioClip, false);
            transform.GetChild(1).gameObject.SetActive(true);
            col.gameObject.SetActive(false);
            dem++;
            if (dem >= 6)
            {
                mayXay.SetActive(true);
            }
        }
        if (col.gameObject.tag == "QuaDau1")
        {

            AudioManager.audioManager.PlaySingle(audioClip, false);
            transform.GetChild(4).gameObject.SetActive(true);
            col.gameObject.SetActive(false);
            dem++;
            if (dem >= 6)
            {
                mayXay.SetActive(true);
            }
        }
        if (col.gameObject.tag == "QuaDua")
        {

            AudioManager.audioManager.PlaySingle(audioClip, false);
            transform.GetChild(2).gameObject.SetActive(true);
            col.gameObject.SetActive(false);
            dem++;
            if (dem >= 6)
            {
                mayXay.SetActive(true);
            }
        }
    }
}
