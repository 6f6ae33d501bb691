/*
 * On each left click, casts a ray from the camera through the cursor against 2D colliders. A
 * "Term"-tagged hit opens the privacy page. A "ButtonOk" hit swaps the terms object for the logo
 * and loads Home two seconds later.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Terms : MonoBehaviour {
	public GameObject temrm;
	public GameObject Logo;
		
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

		if(Input.GetMouseButtonDown(0))
		{
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);

			RaycastHit2D hitRayCast = Physics2D.GetRayIntersection(ray, Mathf.Infinity);
				
			// A ray that hits nothing yields a null collider, so clicks on empty space are
			// ignored.
			if(hitRayCast.collider != null)
			{
				if(hitRayCast.collider.gameObject.tag == "Term")
				{
					Application.OpenURL("http://www.game-studio.example/privacy/");

				}
				if(hitRayCast.collider.gameObject.tag == "ButtonOk")
				{
				 	temrm.SetActive (false);
					Logo.SetActive (true);
					 
					// The coroutine runs on this component, which stays active.
					StartCoroutine (nextScene());
				}

			}
		}

	}

	IEnumerator nextScene(){
		yield return new WaitForSeconds (2);
		Application.LoadLevel ("Home");
	}
}
