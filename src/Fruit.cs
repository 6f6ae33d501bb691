/*
 * On start, sends this object along an arc from its local position to a random x at y = -3 over
 * three seconds, then destroys it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class Fruit : MonoBehaviour 
{
    float hopHeight;
    bool hopping;
	// Use this for initialization
	void Start ()
    {
        // Random.Range with int arguments excludes the upper bound, so x is one of -3 to 2.
        StartCoroutine(Hop(new Vector3(Random.Range(-3, 3), -3), 3));
	}
	
	// Update is called once per frame
	void Update ()
    {
		
	}
    IEnumerator Hop(Vector3 dest, float time)
    {
        // hopping keeps a second call from running while one hop is in progress.
        if (hopping) yield break;
        hopping = true;
        Vector3 startPos = transform.localPosition;
        float timer = 0f;
        while (timer <= 1f)
        {
            // The int Range(3, 4) always returns 3, so the arc peaks 3 units up at timer 0.5 and
            // is 0 at both ends.
            float height = Mathf.Sin(Mathf.PI * timer) * (Random.Range(3, 4));
            transform.localPosition = Vector3.Lerp(startPos, dest, timer) + Vector3.up * height;
            // Dividing by time makes timer reach 1 after about that many seconds; with 3, the hop
            // lasts about three seconds.
            timer += Time.deltaTime / time;
            yield return null;
        }
        Destroy(gameObject);
        hopping = false;
    }
}
