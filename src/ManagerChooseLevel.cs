/*
 * Unlocks level-select buttons from saved progress. Level i from 2 to 10 opens while the
 * PlayerPrefs key "Level"+i holds i, and it hides its second child.
 */
using UnityEngine;
using UnityEngine.UI;

public class ManagerChooseLevel : MonoBehaviour {

    public GameObject[] btnChooseLevel;

    public static bool check;

    int maxValue;

    void Start() {
        maxValue = 1;
        // maxValue is never 0, so the first locked level marks the highest open button and stops.
        // Saved levels 2 and 3 mark button index 2; if all nine are saved, no button gets the
        // marker.
        for (int i = 2; i < 11; i++) {
            if (PlayerPrefs.GetInt("Level" + i) == i) {
                maxValue = i;
                btnChooseLevel[i - 1].GetComponent<Button>().interactable = true;
                btnChooseLevel[i - 1].transform.GetChild(0).GetComponent<Button>().interactable = true;
                btnChooseLevel[i - 1].transform.GetChild(1).gameObject.SetActive(false);
            }
            else {
                if (maxValue != 0) {
                    btnChooseLevel[maxValue - 1].transform.GetChild(0).GetComponent<Animator>().enabled = true;
                    btnChooseLevel[maxValue - 1].transform.GetChild(1).gameObject.SetActive(true);
                    break;
                }
            }
        }
    }


    void Update() {

    }
}
