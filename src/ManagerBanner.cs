/*
 * On start, hides the GameManager banner when status is 0 and shows it when status is 1; other
 * values leave it as it is.
 */
using UnityEngine;

public class ManagerBanner : MonoBehaviour {

    public int status;

    void Start() {
        if (status == 0) {
            GameManager.HideBanner();
        }
        else if (status == 1) {
            GameManager.ShowBanner();
        }
    }

    void Update() {

    }
}
