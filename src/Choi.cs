using UnityEngine;
/// <summary>
/// Plays the brushing sound while touching hair or a nail.
/// </summary>
public class Choi : MonoBehaviour
{
    public AudioClip audioClip;
	// Use this for initialization
	void Start ()
    {
		
	}
	
	// Update is called once per frame
	void Update ()
    {
		
	}
    private void OnTriggerStay2D(Collider2D col)
    {
        if(col.gameObject.tag == "Toc" || col.gameObject.tag =="MongTay")
        {
            AudioManager.audioManager.PlaySingle(audioClip, true);
        }
    }
}
