using System.Collections;
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// Hides its object 1.5 seconds after each activation, so it can be enabled again.
/// </summary>
public class DestroyPar : MonoBehaviour
{
	// Use this for initialization
	void Start ()
    {
		
	}
	
	// Update is called once per frame
	void Update ()
    {
		
	}
    private void OnEnable()
    {
        StartCoroutine(DelayTime());
    }
    IEnumerator DelayTime()
    {
        yield return new WaitForSeconds(1.5f);
        gameObject.SetActive(false);
    }
}
