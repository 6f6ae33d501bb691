using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Dress-up handler for twelve item categories, each described by three parallel arrays: slots
/// placed on the character, prefabs for a flying copy, and the buttons the copy starts from. A
/// click hides barItem and starts MoveClickItem. MoveClickItem flies a copy from the button to the
/// slot, then shows only the chosen slot of that category. The check flag allows one flight at a
/// time: it is cleared when a flight starts and set again after the one-second move.
/// </summary>
public class ManagerClickItem : MonoBehaviour
{
    /// <summary>
    /// Spawned at the chosen slot when it appears, and destroyed after five seconds.
    /// </summary>
    public GameObject effect;
    /// <summary>
    /// In every category, index i of the slot, prefab and button arrays must refer to the same
    /// item, since one id indexes all three.
    /// </summary>
    public GameObject[] listHoa;
    public GameObject[] listHoa_Prefab;
    public GameObject[] listButtonHoa;

    public GameObject[] listKinh;
    public GameObject[] listKinh_Prefab;
    public GameObject[] listButtonKinh;

    public GameObject[] listMu;
    public GameObject[] listMu_Prefab;
    public GameObject[] listButtonMu;

    public GameObject[] listAo;
    public GameObject[] listAo_Prefab;
    public GameObject[] listButtonAo;

    public GameObject[] listVongTay;
    public GameObject[] listVongTay_Prefab;
    public GameObject[] listButtonVongTay;

    public GameObject[] listVay;
    public GameObject[] listVay_Prefab;
    public GameObject[] listButtonVay;

    public GameObject[] listVongCo;
    public GameObject[] listVongCo_Prefab;
    public GameObject[] listButtonVongCo;

    public GameObject[] listVongTai;
    public GameObject[] listVongTai_Prefab;
    public GameObject[] listButtonVongTai;

    public GameObject[] listNo;
    public GameObject[] listNo_Prefab;
    public GameObject[] listButtonNo;

    public GameObject[] listQuan;
    public GameObject[] listQuan_Prefab;
    public GameObject[] listButtonQuan;

    public GameObject[] listAoKhoac;
    public GameObject[] listAoKhoac_Prefab;
    public GameObject[] listButtonAoKhoac;

    public GameObject[] listGiay;
    public GameObject[] listGiay_Prefab;
    public GameObject[] listButtonGiay;
    /// <summary>
    /// True while no flight is running. It stays false until Start runs, so clicks before then are
    /// ignored.
    /// </summary>
    bool check;
    public GameObject barItem;
    public AudioClip audioClip;
    // Use this for initialization
    void Start()
    {
        check = true;
    }

    // Update is called once per frame
    void Update()
    {

    }

    #region CLICK BUTTON ITEM

    /// <summary>
    /// Every OnClick method has this shape and differs only in the arrays passed. The id comes from
    /// the button and must be a valid index into all three arrays of its category.
    /// </summary>
    public void OnClickGiay(int id)
    {
        // enabled is tested because a UI event can still call a method on a disabled component.
        if (enabled == true)
        {
            if (check == true)
            {
                // barItem stays hidden after the flight; this class never shows it again.
                barItem.SetActive(false);
                StartCoroutine(MoveClickItem(id, listGiay, listGiay_Prefab, listButtonGiay));
                // Cleared right after the coroutine starts, so a second click during the
                // one-second flight is dropped, not queued.
                check = false;
            }
        }
    }
    public void OnClickAoKhoac(int id)
    {
        if (enabled == true)
        {
            if (check == true)
            {
                barItem.SetActive(false);
                StartCoroutine(MoveClickItem(id, listAoKhoac, listAoKhoac_Prefab, listButtonAoKhoac));
                check = false;
            }
        }
    }
    public void OnClickQuan(int id)
    {
        if (enabled == true)
        {
            if (check == true)
            {
                barItem.SetActive(false);
                StartCoroutine(MoveClickItem(id, listQuan, listQuan_Prefab, listButtonQuan));
                check = false;
            }
        }
    }
    public void OnClickNo(int id)
    {
        if (enabled == true)
        {
            if (check == true)
            {
                barItem.SetActive(false);
                StartCoroutine(MoveClickItem(id, listNo, listNo_Prefab, listButtonNo));
                check = false;
            }
        }
    }
    public void OnClickVongTai(int id)
    {
        if (enabled == true)
        {
            if (check == true)
            {
                barItem.SetActive(false);
                StartCoroutine(MoveClickItem(id, listVongTai, listVongTai_Prefab, listButtonVongTai));
                check = false;
            }
        }
    }
    public void OnClickVongCo(int id)
    {
        if (enabled == true)
        {
            if (check == true)
            {
                barItem.SetActive(false);
                StartCoroutine(MoveClickItem(id, listVongCo, listVongCo_Prefab, listButtonVongCo));
                check = false;
            }
        }
    }
    public void OnClickVay(int id)
    {
        if (enabled == true)
        {
            if (check == true)
            {
                barItem.SetActive(false);
                StartCoroutine(MoveClickItem(id, listVay, listVay_Prefab, listButtonVay));
                check = false;
            }
        }
    }
    public void OnClickHoa(int id)
    {
        if (enabled == true)
        {
            if (check == true)
            {
                barItem.SetActive(false);
                StartCoroutine(MoveClickItem(id, listHoa, listHoa_Prefab, listButtonHoa));
                check = false;
            }
        }
    }
    public void OnClickKinh(int id)
    {
        if (enabled == true)
        {
            if (check == true)
            {
                barItem.SetActive(false);
                StartCoroutine(MoveClickItem(id, listKinh, listKinh_Prefab, listButtonKinh));
                check = false;
            }
        }
    }
    public void OnClickMu(int id)
    {
        if (enabled == true)
        {
            if (check == true)
            {
                barItem.SetActive(false);
                StartCoroutine(MoveClickItem(id, listMu, listMu_Prefab, listButtonMu));
                check = false;
            }
        }
    }
    public void OnClickAo(int id)
    {
        if (enabled == true)
        {
            if (check == true)
            {
                barItem.SetActive(false);
                StartCoroutine(MoveClickItem(id, listAo, listAo_Prefab, listButtonAo));
                check = false;
            }
        }
    }
    public void OnClickVongTay(int id)
    {
        if (enabled == true)
        {
            if (check == true)
            {
                barItem.SetActive(false);
                StartCoroutine(MoveClickItem(id, listVongTay, listVongTay_Prefab, listButtonVongTay));
                check = false;
            }
        }
    }
    IEnumerator MoveClickItem(int id, GameObject[] listItem, GameObject[] listItemMove, GameObject[] listButton)
    {
        AudioManager.audioManager.PlaySingle(audioClip,false);
        GameObject iTem = Instantiate(listItemMove[id], listButton[id].transform.position, Quaternion.identity) as GameObject;
        iTween.MoveTo(iTem, iTween.Hash("position", listItem[id].transform.position, "time", 1f, "easetype", iTween.EaseType.linear));
        // The wait matches the tween time, so the copy has reached the slot when it is destroyed
        // and the real item is shown in its place.
        yield return new WaitForSeconds(1f);
        check = true;
        Destroy(iTem);
        // Shows slot id and hides every other slot of the category. For example, with id 2 in a
        // four-slot list, slot 2 turns on and slots 0, 1 and 3 turn off, so at most one item per
        // category is worn.
        for (int i = 0; i < listItem.Length; i++)
        {
            if (id == i)
            {
                listItem[i].SetActive(true);
                // The effect and the Cuoi trigger on NvChinh happen only for the chosen slot, once
                // per click.
                GameObject effectClone = Instantiate(effect, listItem[i].transform.position, Quaternion.identity) as GameObject;
                Destroy(effectClone, 5);
                GameObject.Find("NvChinh").GetComponent<Animator>().SetTrigger("Cuoi");
            }
            else
            {
                listItem[i].SetActive(false);
            }
        }
    }
    #endregion
}
