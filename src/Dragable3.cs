/*
 * Drags this object under the mouse and glides it back over 0.5 s to where the first uninterrupted
 * press began. The collider follows the first child's active state each frame. banTayNext is shown
 * only during a drag, and currentBanTay is hidden from the press until 0.5 s after release. The
 * public check2 gates all input.
 */
using UnityEngine;
using System.Collections;

public class Dragable3 : MonoBehaviour {

    public bool check;
    Vector3 posStart;
    // True from release until currentBanTay reappears, so a press during the glide keeps posStart.
    bool isReturning;
    public GameObject banTayNext;
    public GameObject currentBanTay;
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
        }
        else
        {
            transform.GetComponent<CircleCollider2D>().enabled = false;

        }

        
    }

    void OnMouseDown()
    {

        if (check2)
        {
            if (audioClip != null)
            {
                AudioManager.audioManager.PlaySingle(audioClip, false);
            }
            check = true;
            // Example: home is (0,0), release is at (4,0), and a new press comes mid-glide at
            // (2,0); posStart stays (0,0), so the next release still returns to (0,0).
            if (!isReturning)
            {
                posStart = transform.position;
            }
            // A new drag cancels the pending DelayTime, so currentBanTay stays hidden until its
            // release.
            StopAllCoroutines();

            banTayNext.SetActive(true);
            if(currentBanTay != null)
            {
                currentBanTay.gameObject.SetActive(false);
            }
        }

    }

    void OnMouseDrag()
    {
        if (check2)
        {
            Vector3 mousePos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, distance);
            Vector3 TruePos = Camera.main.ScreenToWorldPoint(mousePos);
            transform.position = TruePos;
            transform.GetComponent<CircleCollider2D>().enabled = true;
        }
    }



    void OnMouseUp()
    {
        if(check2)
        {
            if (audioClip1 != null)
            {
                AudioManager.audioManager.PlaySingle(audioClip1, false);
            }
            check = false;
            isReturning = true;
            iTween.MoveTo(transform.gameObject, iTween.Hash("position", posStart, "time", 0.5f, "easetype", iTween.EaseType.linear));
            StartCoroutine(DelayTime());
            
            banTayNext.SetActive(false);
        }

    }

    IEnumerator DelayTime()
    {
        yield return new WaitForSeconds(0.5f);
        // This is cleared at the same moment currentBanTay reappears, so the next press records a
        // fresh posStart.
        isReturning = false;
        if(currentBanTay != null)
        {
            currentBanTay.gameObject.SetActive(true);
        }
        
    }

    public void MoveStart()
    {
        // Returns to posStart with a zero duration rather than the 0.5 s glide used on release.
        iTween.MoveTo(transform.gameObject, iTween.Hash("position", posStart, "time", 0f, "easetype", iTween.EaseType.linear));
    }
}
