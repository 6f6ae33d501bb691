/*
 * Pauses this object's Animator and shows objectSetTrue while the pointer is pressed on it, then
 * restores both on release.
 */
using UnityEngine;
public class BinhXit : MonoBehaviour
{
    public GameObject objectSetTrue;
	// Use this for initialization
	void Start ()
    {
		
	}
	
	// Update is called once per frame
	void Update ()
    {
		
	}
    private void OnMouseDown()
    {
        // Disabling the Animator freezes it on its current pose until OnMouseUp turns it back on.
        GetComponent<Animator>().enabled = false;
        if(objectSetTrue != null)
        {
            objectSetTrue.SetActive(true);
        }
    }
    private void OnMouseUp()
    {
        GetComponent<Animator>().enabled = true;
        if (objectSetTrue != null)
        {
            objectSetTrue.SetActive(false);
        }
    }
}
