/*
 * Lets the player drag this object with the mouse and sends it back to where the drag began. The
 * first child acts as a ready marker: while it is active, the collider and Animator run, and a
 * press hides it until 0.5 s after release. The public check2 gates all input; once it turns
 * false, Update sends the object home and disables this component.
 */
using UnityEngine;
using System.Collections;

public class Dragable : MonoBehaviour {

    public bool check;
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

    void Update()
    {
        if (transform.GetChild(0).gameObject.activeSelf)
        {
            transform.GetComponent<CircleCollider2D>().enabled = true;
            if (transform.GetComponent<Animator>() != null)
            {
                transform.GetComponent<Animator>().enabled = true;
            }
        }
        else
        {
            transform.GetComponent<CircleCollider2D>().enabled = false;
            if (transform.GetComponent<Animator>() != null)
            {
                transform.GetComponent<Animator>().enabled = false;
                // Resets the scale so the object does not stay at a mid-animation size once the
                // Animator stops.
                transform.localScale = new Vector3(1, 1);
            }

        }
        if(check2 && check)
        {
            	// The mouse point is placed 10 units in front of the camera before it is turned
            	// into a world position.
            	Vector3 mousePos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, distance);
          		Vector3 TruePos = Camera.main.ScreenToWorldPoint(mousePos);
          		transform.position = TruePos;
          		// The collider is forced back on because the press hides the first child, which
          		// makes the branch above turn it off.
          		transform.GetComponent<CircleCollider2D>().enabled = true;
        }

        if (!check2)
        {
            MoveBack();
            // Disabling itself means this branch, and so MoveBack, runs only once.
            transform.GetComponent<Dragable>().enabled = false;
        }
	}

	void OnMouseDown()
    {
       
        if(check2)
        {
            if(audioClip != null)
            {
                AudioManager.audioManager.PlaySingle(audioClip, false);
            }
            check = true;
            posStart = transform.position;
           
            transform.GetChild(0).gameObject.SetActive(false);
            banTayNext.SetActive(true);
            Debug.Log("OnMouseDOwn");
        }
     
    }

    void OnMouseUp()
    {
        if (check2)
        {
            if (audioClip1 != null)
            {
                AudioManager.audioManager.PlaySingle(audioClip1, false);
            }
            check = false;
            iTween.MoveTo(transform.gameObject, iTween.Hash("position", posStart, "time", 0.5f, "easetype", iTween.EaseType.linear));
            StartCoroutine(DelayTime());
            banTayNext.SetActive(false);
            
        }
      
    }

    public void MoveBack()
    {
        iTween.MoveTo(transform.gameObject, iTween.Hash("position", posStart, "time", 0.5f, "easetype", iTween.EaseType.linear));
        iTween.RotateTo(transform.gameObject, iTween.Hash("rotation", Vector3.zero, "time", 0.1f, "easetype", iTween.EaseType.linear));
        banTayNext.SetActive(false);
    }

    IEnumerator DelayTime()
    {
        Debug.Log("dev");
        yield return new WaitForSeconds(0.5f);
        // Showing the marker again re-enables the collider on the next Update, so a new drag can
        // start only after the 0.5 s glide.
        transform.GetChild(0).gameObject.SetActive(true);
    }
}
