/*
 * Sets this renderer's sorting order from the inspector at start and plays one randomly chosen
 * clip from listHanhDong when the list is non-empty.
 */
using UnityEngine;

public class EffectOrder : MonoBehaviour {

    public int sortingOrder;

    public AudioClip[] listHanhDong;

    void Start() {
        GetComponent<Renderer>().sortingOrder = sortingOrder;
        if (listHanhDong.Length > 0) {
            AudioManager.audioManager.PlaySingle(listHanhDong[Random.Range(0, listHanhDong.Length)], false);
        }
    }

    void Update() {

    }
}
