using UnityEngine;
public class ConDao : MonoBehaviour
{
	// Use this for initialization
	void Start ()
    {
		
	}
	
	// Update is called once per frame
	void Update ()
    {
        // Follows the pointer only while the left button or a touch is held; z of 10 sets the
        // depth for the screen-to-world conversion.
        if (Input.GetMouseButton(0))
        {
            Vector3 mousePos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10);
            Vector3 worldPoint = Camera.main.ScreenToWorldPoint(mousePos);
            gameObject.transform.position = worldPoint;
        }
    }
}
