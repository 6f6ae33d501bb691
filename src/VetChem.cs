/*
 * Follows the pointer while the left button is held, with its collider enabled only then, so fruit
 * is cut only while dragging. Each fruit tag that enters is matched to a hoaQua prefab spawned at
 * the fruit's position. The fruit is hidden, a sound plays and a per-instance counter rises. On
 * the 20th cut, manChoi is destroyed and actionNext is activated.
 */
using UnityEngine;
public class VetChem : MonoBehaviour
{
    public GameObject[] hoaQua;
    int dem;
    public GameObject manChoi;
    public GameObject actionNext;
    public AudioClip audioClip;
    public AudioClip audioClip1;
	// Use this for initialization
	void Start ()
    {
		
	}
	
	// Update is called once per frame
	void Update ()
    {
        if (Input.GetMouseButton(0))
        {
            // z = 10 is the distance from the camera at which ScreenToWorldPoint places the point.
            Vector3 mousePos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10);
            Vector3 worldPoint = Camera.main.ScreenToWorldPoint(mousePos);
            // The collider is on only while the button is held, so moving without pressing cuts
            // nothing.
            GetComponent<CircleCollider2D>().enabled = true;
            gameObject.transform.position = worldPoint;
        }
        else
        {
            // With the button up, the object stays where it was last dragged, with no collider.
            GetComponent<CircleCollider2D>().enabled = false;
        }
	}
    void OnTriggerEnter2D(Collider2D col)
    {
        // Tag to hoaQua index: QuaCam 0, QuaChuoi 1, QuaDao 2, QuaDau 3, QuaDau1 4, QuaDua 5,
        // QuaXoai 6, so hoaQua needs seven entries.
        if (col.gameObject.tag == "QuaCam")
        {
            // audioClip1 is passed to PlayMusic, not PlaySingle, in every branch.
            AudioManager.audioManager.PlayMusic(audioClip1);
            GameObject hoa = Instantiate(hoaQua[0], col.gameObject.transform.position, Quaternion.identity) as GameObject;
            // The spawned piece is removed after 5 seconds here; the QuaDau1, QuaDua and QuaXoai
            // branches use 3 seconds.
            Destroy(hoa, 5);
            // Hiding the fruit keeps it from entering again and being counted twice.
            col.gameObject.SetActive(false);
            dem++;
            // dem starts at the int default of 0, and exact equality means the level ends only
            // once, on the 20th cut of any mix of fruit.
            if (dem == 20)
            {
                // Destroying manChoi removes the play area as actionNext is shown.
                Destroy(manChoi);
                actionNext.SetActive(true);
            }
        }
        if (col.gameObject.tag == "QuaChuoi")
        {
            AudioManager.audioManager.PlayMusic(audioClip1);
            GameObject hoa = Instantiate(hoaQua[1], col.gameObject.transform.position, Quaternion.identity) as GameObject;
            Destroy(hoa, 5);
            col.gameObject.SetActive(false);
            dem++;
            if (dem == 20)
            {
                Destroy(manChoi);
                actionNext.SetActive(true);
            }
        }
        if (col.gameObject.tag == "QuaDao")
        {
            AudioManager.audioManager.PlayMusic(audioClip1);
            GameObject hoa = Instantiate(hoaQua[2], col.gameObject.transform.position, Quaternion.identity) as GameObject;
            Destroy(hoa, 5);
            col.gameObject.SetActive(false);
            dem++;
            if (dem == 20)
            {
                Destroy(manChoi);
                actionNext.SetActive(true);
            }
        }
        if (col.gameObject.tag == "QuaDau")
        {
            AudioManager.audioManager.PlayMusic(audioClip1);
            GameObject hoa = Instantiate(hoaQua[3], col.gameObject.transform.position, Quaternion.identity) as GameObject;
            Destroy(hoa, 5);
            col.gameObject.SetActive(false);
            dem++;
            if (dem == 20)
            {
                Destroy(manChoi);
                actionNext.SetActive(true);
            }
        }
        if (col.gameObject.tag == "QuaDau1")
        {
            AudioManager.audioManager.PlayMusic(audioClip1);
            GameObject hoa = Instantiate(hoaQua[4], col.gameObject.transform.position, Quaternion.identity) as GameObject;
            Destroy(hoa, 3);
            col.gameObject.SetActive(false);
            dem++;
            if (dem == 20)
            {
                Destroy(manChoi);
                actionNext.SetActive(true);
            }
        }
        if (col.gameObject.tag == "QuaDua")
        {
            AudioManager.audioManager.PlayMusic(audioClip1);
            GameObject hoa = Instantiate(hoaQua[5], col.gameObject.transform.position, Quaternion.identity) as GameObject;
            Destroy(hoa, 3);
            col.gameObject.SetActive(false);
            dem++;
            if (dem == 20)
            {
                Destroy(manChoi);
                actionNext.SetActive(true);
            }
        }
        // The only tag handled here and not in the six-fruit counter of the bowl script.
        if (col.gameObject.tag == "QuaXoai")
        {
            AudioManager.audioManager.PlayMusic(audioClip1);
            GameObject hoa = Instantiate(hoaQua[6], col.gameObject.transform.position, Quaternion.identity) as GameObject;
            Destroy(hoa, 3);
            col.gameObject.SetActive(false);
            dem++;
            if (dem == 20)
            {
                Destroy(manChoi);
                actionNext.SetActive(true);
            }
        }
    }
}
