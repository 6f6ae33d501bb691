/*
 * Holds audio clips as inspector fields and exposes one surviving instance through the static
 * mainStatic across scene loads. CHECK_VOLUM is a static flag that starts true.
 */
using UnityEngine;

public class MainStatic : MonoBehaviour {

    public AudioClip NHAC_NEN;

    public AudioClip BUTTON;

    public AudioClip HOME_LET_GO;
    public AudioClip HOAN_THANH_ACTION;
    public AudioClip NV_CUOI;
    public AudioClip FINISHLV;
    public AudioClip DAMNUOC;
    public AudioClip TIENG_MEO_KEU;

    public AudioClip[] LAM_DUNG_HANH_DONG;

    public AudioClip LAU_MAT;
    public AudioClip LV2_OHNO;
    public AudioClip LV3_NVMOMNOI1;
    public AudioClip LV3_NVMOMNOI2;
    public AudioClip LV3_NVCHINHNOI1;
    public AudioClip LV3_MONAPMATGIAT;
    public AudioClip LV3_NUOCXA;
    public AudioClip LV3_VOINUOC;

    public AudioClip START_MAYGIAT;
    public AudioClip LV3_MAYGIAT_RUN;
    public AudioClip LV4_DONGHO;
    public AudioClip LV4_SAMSET;
    public AudioClip LV5_BINHXIT;
    public AudioClip LV5_ENDGAME;


    public static bool CHECK_VOLUM = true;

    public static MainStatic mainStatic;

    void Start()
    {
        // The first instance to run Start becomes mainStatic. Any later copy, such as one in a
        // reloaded scene, destroys its own GameObject, so the original clips stay in use.
        if (mainStatic == null)
        {
            mainStatic = this;
        }
        else if (mainStatic != this)
        {
            Destroy(gameObject);
        }
        DontDestroyOnLoad(gameObject);
    }

}
