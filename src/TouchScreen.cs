/*
 * Creates a line prefab at this object's position on press, moves it to the mouse point 10 units
 * in front of the camera while dragging, and destroys it on release. Only the latest instance is
 * kept in line.
 */
using UnityEngine;

public class TouchScreen : MonoBehaviour {

    public GameObject line;
    public GameObject linePrefabs;
    void Start()
    {
	}

	void Update ()
    {
	
	}
    void OnMouseDown()
    {
        line = Instantiate(linePrefabs, transform.position, Quaternion.identity) as GameObject;
    }
    void OnMouseDrag()
    {
        Vector3 mousePos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10);
        Vector3 TruePos = Camera.main.ScreenToWorldPoint(mousePos);
        line.transform.position = TruePos;
    }
    void OnMouseUp()
    {
        Destroy(line);
    }
}
