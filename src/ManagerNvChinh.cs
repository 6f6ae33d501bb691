using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Idle animation loop: Start launches a coroutine that alternates the Dung and Dung1 animator
/// triggers forever, with a random pause after each.
/// </summary>
public class ManagerNvChinh : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        StartCoroutine(DelayTime());
    }
    IEnumerator DelayTime()
    {
        while (true)
        {
            transform.GetComponent<Animator>().SetTrigger("Dung");
            // Integer Random.Range excludes 20, so each pause is 10 to 19 whole seconds.
            yield return new WaitForSeconds(Random.Range(10, 20));
            transform.GetComponent<Animator>().SetTrigger("Dung1");
            yield return new WaitForSeconds(Random.Range(10, 20));
        }
    }
    // Update is called once per frame
    void Update()
    {

    }
}
