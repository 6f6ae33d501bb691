/*
 * A tap shows bat, hides this object and plays a clip; six seconds later DelayTime hides bat,
 * shows actionNext and nuoc and spawns effect for five seconds.
 */
using UnityEngine;
public class ClickBat : MonoBehaviour
{
    public GameObject bat;
    public GameObject actionNext;
    public GameObject nuoc;
    public AudioClip audioClip;
    public GameObject effect;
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
        bat.SetActive(true);
        // Schedules DelayTime by name. A coroutine started here would stop when the next line
        // deactivates this object.
        Invoke("DelayTime", 6);
        gameObject.SetActive(false);
        AudioManager.audioManager.PlaySingle(audioClip, false);
    }
    public void DelayTime()
    {
        bat.SetActive(false);
        actionNext.SetActive(true);
        nuoc.SetActive(true);
        GameObject effectClone2 = Instantiate(effect, Vector3.zero, Quaternion.identity) as GameObject;
        Destroy(effectClone2, 5);
    }
}
