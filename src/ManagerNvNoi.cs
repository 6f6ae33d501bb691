/*
 * Shows this object as a timed pop-up. It grows from zero over 0.5 s, plays audioClip, waits
 * timeSound seconds, then shrinks over 0.5 s. Last, it activates actionNext and hides popUpNv.
 */
using UnityEngine;
using System.Collections;

public class ManagerNvNoi : MonoBehaviour {

	public GameObject actionNext;
	public GameObject popUpNv;
	public float timeSound;
	public AudioClip audioClip;

	void Start ()
	{
        StartCoroutine(DelayTime());
	}

	// Update is called once per frame
	void Update ()
	{

	}

    IEnumerator DelayTime() {
        // Zeroing the scale first makes the grow tween start from nothing, whatever the scale in
        // the scene.
        gameObject.transform.localScale = Vector3.zero;
        iTween.ScaleTo(gameObject, iTween.Hash("scale", new Vector3(1, 1), "time", 0.5f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(0.5f);
        AudioManager.audioManager.PlaySingle(audioClip, false);
        yield return new WaitForSeconds(timeSound);
        iTween.ScaleTo(gameObject, iTween.Hash("scale", Vector3.zero, "time", 0.5f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(0.5f);
        actionNext.SetActive(true);
        popUpNv.SetActive(false);
    }
}
