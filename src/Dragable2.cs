using UnityEngine;

// Kéo và tha
// Kéo vật này nằm lên trên vật kia
public class Dragable2: MonoBehaviour {
	/// <summary>
	/// Drags this object itself through OnMouseDrag; check2 false ignores all touch.
	/// </summary>
	bool check;
	Vector3 posStart;
	public GameObject banTayNext;
	private float distance = 10;
	
	public bool check2;
	
	public AudioClip audioClip;
	public AudioClip audioClip1;

	//kiem tra co dung duoc hay khong
	//dunfg luwotj kast thuc la tra ve cho tung tra lai
	void Start()
	{
		check2 = true;
	}
	
	void Update () {

		if(check2 && check)
		{
			transform.GetComponent<CircleCollider2D> ().enabled = true;
		}
	}
	
	void OnMouseDown()
	{
		if(check2)
		{
			AudioManager.audioManager.PlaySingle(audioClip, false);
			check = true;
			// posStart is taken at each press, so the item returns to where this drag began.
			posStart = transform.position;
			transform.GetComponent<CircleCollider2D> ().enabled = true;
			if(banTayNext != null)
			{
				banTayNext.SetActive(true);
			}
		}
	}
	
	void OnMouseUp()
	{
		if(check2)
		{
			AudioManager.audioManager.PlaySingle(audioClip1, false);
			// Collider stays off for the 0.5 s return; iTween calls Complete by name to turn it
			// back on.
			transform.GetComponent<CircleCollider2D> ().enabled = false;
			check = false;
			iTween.MoveTo(transform.gameObject, iTween.Hash("position", posStart, "time", 0.5f, "easetype", iTween.EaseType.linear, "oncomplete", "Complete"));
		}	
	}
	
	void OnMouseDrag()
	{
		if(check2)
		{
			Vector3 mousePos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, distance);
			Vector3 TruePos = Camera.main.ScreenToWorldPoint(mousePos);
			transform.position = TruePos;
		}
	}
	
	public void Complete()
	{
		transform.GetComponent<CircleCollider2D> ().enabled = true;
	}
}
