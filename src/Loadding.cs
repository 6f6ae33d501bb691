/*
 * Fills a UI bar over loaddingTime seconds, then loads NameLoadLevel. For the first ten loads
 * counted in the static index, it also asks GameManager for an interstitial.
 */
using UnityEngine;
using UnityEngine.UI;

public class Loadding : MonoBehaviour
{
	public float loaddingTime;
	public Image loaddingBar;
	public string NameLoadLevel;

	public static int index;

	void Start ()
	{
        loaddingBar.fillAmount = 0;
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (loaddingBar.fillAmount <= 1) {
			loaddingBar.fillAmount += 1.0f / loaddingTime * Time.deltaTime;
		}
		if (loaddingBar.fillAmount == 1) {
			index++;
			Application.LoadLevel (NameLoadLevel);
			if (index < 11) {
				GameManager.ShowInterStitial ();
			}
		}
	}
}
