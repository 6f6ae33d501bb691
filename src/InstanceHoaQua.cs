/*
 * Spawns a random prefab from listHoaQua every second, for as long as this object lives, at a
 * random whole x from -3 to 2 and y = -3.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class InstanceHoaQua : MonoBehaviour
{
    public GameObject[] listHoaQua;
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
        while(true)
        {
           
            // listHoaQua must have at least one entry; Range(0, Length) picks an index from 0 to
            // Length - 1.
            Instantiate(listHoaQua[Random.Range(0, listHoaQua.Length)], new Vector3(Random.Range(-3,3), -3), Quaternion.identity);
            yield return new WaitForSeconds(1);
        }
    }
}
