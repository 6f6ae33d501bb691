using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Switches which panel in listUI is visible: ChangItem shows bar, plays a sound and activates only
/// listUI[id].
/// </summary>
public class ManagerUI_MonKey : MonoBehaviour
{
    
    public GameObject bar;
    public GameObject[] listUI;
    public GameObject[] listButton;
    public AudioClip audioClip;
	// Use this for initialization
	void Start () {
       
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    public void ChangItem(int id)
    {
        bar.SetActive(true);
        AudioManager.audioManager.PlaySingle(audioClip, false);
        // Every other panel is turned off, so an id outside the list hides all of them.
        for (int i = 0; i < listUI.Length; i++)
        {
            if (id == i)
            {
                listUI[i].SetActive(true);
            }
            else
            {
                listUI[i].SetActive(false);
            }
        }
    }
}
