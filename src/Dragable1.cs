/*
 * Drags a separate follower, gameObjectMove, under the mouse while this object stays put with its
 * first child hidden. On release the follower glides back to this object's position over 0.5 s,
 * and a coroutine then hides it and shows the first child and the optional bongItem again. When
 * the public check2 turns false, Update sends the follower back and, after 0.5 s, hides it and
 * disables this component.
 */
using UnityEngine;
using System.Collections;

// ban tay chay theo
public class Dragable1 : MonoBehaviour {
	public bool check;
	Vector3 posStart;
	public GameObject banTayNext;
	private float distance = 10;
	public GameObject gameObjectMove;
	public bool check2;
	public AudioClip audioClip; 
	public AudioClip audioClip1;
	public GameObject bongItem;
	//kiem tra co dung duoc hay khong
	//dunfg luwotj kast thuc la tra ve cho tung tra lai
	void Start()
	{
		check2 = true;
	}
	
	void Update () {

		if(check2 && check)
		{
            Vector3 mousePos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, distance);
            Vector3 TruePos = Camera.main.ScreenToWorldPoint(mousePos);
            // The follower is placed at the mouse point 10 units in front of the camera each
            // frame.
            gameObjectMove.transform.position = TruePos;
            gameObjectMove.transform.GetComponent<CircleCollider2D>().enabled = true;
        }
		if(!check2)
		{
			if(gameObjectMove != null)
			{
				gameObjectMove.GetComponent<CircleCollider2D>().enabled = false;
			}
            if (banTayNext != null)
            {
                banTayNext.SetActive(false);
            }
            iTween.MoveTo(gameObjectMove, iTween.Hash("position", posStart, "time", 0.5f, "easetype", iTween.EaseType.linear));
			// A new DelayTime3 starts on every frame while check2 is false; the first one to
			// finish disables this component, which ends the repeats.
			StartCoroutine (DelayTime3());
		}
	}
	
	void OnMouseDown()
	{	
		if(gameObjectMove != null)
		{
			gameObjectMove.transform.GetComponent<CircleCollider2D>().enabled = true;	
		}
		if(check2)
		{	
			if(bongItem != null)
			{
				bongItem.SetActive(false);
			}
			if(audioClip != null)
			{
				AudioManager.audioManager.PlaySingle(audioClip, false);
			}
			check = true;
			// posStart is this object's own position, which no code here moves, so the follower
			// always glides back to the same spot.
			posStart = transform.position;
			// A press during the glide back cancels the pending DelayTime, which would hide the copy.
			StopAllCoroutines();
			gameObjectMove.SetActive(true);
			transform.GetChild(0).gameObject.SetActive(false);
            if (banTayNext != null)
            {
                banTayNext.SetActive(true);
            }
        }
		
	}
	
	void OnMouseUp()
	{
		if(gameObjectMove != null)
		{
			gameObjectMove.transform.GetComponent<CircleCollider2D>().enabled = false;	
			gameObjectMove.SetActive(true);
		}
		if(check2)
		{
			if(audioClip1 != null)
			{
				AudioManager.audioManager.PlaySingle(audioClip1, false);
			}
			check = false;
			iTween.MoveTo(gameObjectMove, iTween.Hash("position", posStart, "time", 0.5f, "easetype", iTween.EaseType.linear));
			// The 0.5 s wait matches the glide time, so the follower is hidden just as it arrives.
			StartCoroutine (DelayTime());
		}
		else
		{
			StartCoroutine (DelayTime());
		}
		
	}
	
	public void MoveBack()
	{
		iTween.MoveTo(gameObjectMove.transform.gameObject, iTween.Hash("position", posStart, "time", 0.5f, "easetype", iTween.EaseType.linear));
		// Invoke finds the method by its name, so DelayTime2 must keep exactly that name.
		Invoke ("DelayTime2", 0.5f);
        if (banTayNext != null)
        {
            banTayNext.SetActive(false);
        }
    }

	public void DelayTime2()
	{
		gameObjectMove.SetActive (false);
        if (banTayNext != null)
        {
            banTayNext.SetActive(false);
        }
    }
	
	IEnumerator DelayTime()
	{
		yield return new WaitForSeconds(0.5f);
		transform.GetComponent<SpriteRenderer> ().enabled = true;
		if(bongItem != null)
		{
			bongItem.SetActive(true);
		}
		gameObjectMove.SetActive (false);
		transform.GetChild(0).gameObject.SetActive(true);

	}

	IEnumerator DelayTime3()
	{
		yield return new WaitForSeconds(0.5f);
		gameObjectMove.SetActive (false);
		transform.GetChild(0).gameObject.SetActive(false);
		transform.GetComponent<SpriteRenderer> ().enabled = true;
		transform.GetComponent<Dragable1> ().enabled = false;
	}
}
