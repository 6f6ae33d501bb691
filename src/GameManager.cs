using UnityEngine;
using GoogleMobileAds.Api;

public class GameManager : MonoBehaviour {
	private static string BANNERID = "ca-app-pub-0000000000000000/0000000000";
	private static string INTERSTITIALID = "ca-app-pub-0000000000000000/0000000001";

  private static BannerView bannerView;
	private static AdRequest request;
	private static InterstitialAd interstitial;
	private static AudioSource myAu;

  public static string myURL = string.Empty;

	public static int numAdsShow = 0;

	public AudioClip[] backMusic;
	public AudioClip[] Au_good;
	public AudioClip[] Au_bad;

  private static GameObject _HomeDialog;

	private static GameObject _QuitDialog;

	public static string nextLevelname;

	public GameObject WinnerEffect;

    public GameObject QuitDialog;

    static AudioClip[] Au_good_temp;
    static AudioClip[] Au_bad_temp;

    static float soundLength=0;

    public static int check = 0;

	void Awake ()
	{
        if (check == 0)
        {
            // Create an instance of a banner view first.
            bannerView = new BannerView(BANNERID, AdSize.SmartBanner, AdPosition.Top);

            // Create an empty ad request.
            request = new AdRequest.Builder().Build();
            // Load the banner with the request.
            bannerView.LoadAd(request);

            // Create an interstitial.
            interstitial = new InterstitialAd(INTERSTITIALID);

            // Create an empty ad request.
            AdRequest request1 = new AdRequest.Builder().Build();
            // Load the interstitial with the request.
            interstitial.LoadAd(request1);

            check = 1;
        }
	}
	
	// Use this for initialization
	void Start () {
		myAu = GetComponent<AudioSource>();
        Au_bad_temp = Au_bad;
        Au_good_temp = Au_good;

        // Hides the banner loaded in Awake; scenes show it through ManagerBanner.
        HideBanner();
        DontDestroyOnLoad(this);
	}
	
	// Update is called once per frame
	void Update () {


	}

  public static void ShowBanner()
	{
        if (Application.isEditor)
        {
            Debug.Log("ShowBanner");
            return;
        }
        // The banner is never shown on the Loading scene.
        if (Application.loadedLevelName=="Loading")
            return;
		bannerView.Show();
	}

    

	public static void HideBanner()
	{
		if (Application.isEditor) {
			Debug.Log("HideBanner");
			return;
		}
		bannerView.Hide();
	}

	public static void ShowInterStitial()
	{
		if (Application.isEditor) {
			Debug.Log("ShowInterStital");
			return;
		}
		// An interstitial can be shown once. After showing, a new one is made and loaded for next
		// time. If none is loaded, nothing is shown.
		if (interstitial.IsLoaded())
		{
			interstitial.Show();
			interstitial = new InterstitialAd(INTERSTITIALID);
			AdRequest request1 = new AdRequest.Builder().Build();
			// Load the interstitial with the request.
			interstitial.LoadAd(request1);
		}
	}
}
