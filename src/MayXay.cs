using UnityEngine;
/// <summary>
/// Shows the blending effect only while a "Bat" object overlaps.
/// </summary>
public class MayXay : MonoBehaviour
{
    public GameObject effect;
	// Use this for initialization
	void Start ()
    {
		
	}
	
	// Update is called once per frame
	void Update ()
    {
		
	}
    void OnTriggerEnter2D(Collider2D col)
    {
        if(col.gameObject.tag == "Bat")
        {
            effect.SetActive(true);
        }
    }
    void OnTriggerExit2D(Collider2D col)
    {
        if (col.gameObject.tag == "Bat")
        {
            effect.SetActive(false);
        }
    }
}
