/*
 * Six seconds after start, it shows panel, fires its "FadeOut" trigger and loads the "ChooseLevel"
 * scene 1.2 seconds later, leaving time for the fade to play.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
public class End : MonoBehaviour
{
    public GameObject panel;
	// Use this for initialization
	void Start ()
    {
        StartCoroutine(DelayTime());
	}
	
	// Update is called once per frame
	void Update ()
    {
		
	}
    IEnumerator DelayTime()
    {
        yield return new WaitForSeconds(6);
        panel.SetActive(true);
        panel.GetComponent<Animator>().SetTrigger("FadeOut");
        yield return new WaitForSeconds(1.2f);
        Application.LoadLevel("ChooseLevel");
    }
}
