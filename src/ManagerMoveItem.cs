/*
 * Slides items into place with bouncing 0.7 s iTween moves when the scene starts, then reveals
 * follow-up objects. When moveType is true, the first half goes to startX and the rest to endX,
 * each keeping its y. When it is false, the coroutine waits 1 s and lifts each item by posY. Moves
 * start 0.5 s or 0.4 s apart, so they overlap. banTayNext appears after the last item's delay, and
 * in the Y path btnChupAnh appears after it.
 */
using UnityEngine;
using System.Collections;

public class ManagerMoveItem : MonoBehaviour {

	public GameObject[] listItemMoveLeft;
	public GameObject banTayNext;
	public float startX;
	public float endX;
	public float posY;
	public GameObject postParent;
	public AudioClip audioClip;
	public bool moveType;//bool = true: move X, else false : move Y

	public GameObject btnChupAnh;

    void Start() {
        if (!moveType) {
            StartCoroutine(MoveY());
        }
        else {
            StartCoroutine(MoveX());
        }
    }


	void Update () {
	   
	}

	IEnumerator MoveX() {
		for (int i = 0; i < listItemMoveLeft.Length; i++) {
			// Integer halving: with 5 items, indexes 0 and 1 go to startX and 2 to 4 go to endX.
			if (i < listItemMoveLeft.Length / 2) {
				iTween.MoveTo (listItemMoveLeft [i], iTween.Hash ("position", new Vector3 (startX, listItemMoveLeft [i].transform.position.y), "time", 0.7f, "easetype", iTween.EaseType.easeOutBounce));
			} else {
				iTween.MoveTo (listItemMoveLeft [i], iTween.Hash ("position", new Vector3 (endX, listItemMoveLeft [i].transform.position.y), "time", 0.7f, "easetype", iTween.EaseType.easeOutBounce));
			}
			yield return new WaitForSeconds (0.5f);
			if (i == listItemMoveLeft.Length - 1 && banTayNext != null) {
				banTayNext.SetActive (true);
			}
		}
	}

    IEnumerator MoveY() {
        yield return new WaitForSeconds(1f);
        for (int i = 0; i < listItemMoveLeft.Length; i++) {
            iTween.MoveTo(listItemMoveLeft[i], iTween.Hash("position", new Vector3(listItemMoveLeft[i].transform.position.x, listItemMoveLeft[i].transform.position.y + posY), "time", 0.7f, "easetype", iTween.EaseType.easeOutBounce));
            yield return new WaitForSeconds(0.4f);
            if (i == listItemMoveLeft.Length - 1 && banTayNext != null) {
               banTayNext.SetActive(true);
            }
        }
        if (btnChupAnh != null) {
            btnChupAnh.SetActive(true);
        }
    }
}
