/*
 * Handles the main-menu buttons, each playing the ButtonClick sound and then loading the next
 * scene, quitting, opening a configured link, or swapping the quit dialog back for the menu. Start
 * logs the screen to analytics, finds the AudioController by tag, preloads an AdMob interstitial
 * and initializes Unity Ads where the platform supports it. Holding Escape hides the menu and
 * shows the quit window. Declining to quit shows the preloaded interstitial and starts loading the
 * next one.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class MainMenuClicksHandler : MonoBehaviour {

    private Helper _helper;

    public string RateUsLink;
    public string MoreGamesLink;
    public string PromoLink;


    public GameObject QuitWindowScreen;
    public GameObject MainMenuScreen;

    private AudioController _audioController;

    private AdsController _ads;
	// Use this for initialization
	void Start ()
    {
        //GA
        if (GoogleAnalytics.instance)
        {
            GoogleAnalytics.instance.LogScreen("MainMenu");
        }
        

        _helper = new Helper();
        _audioController = GameObject.FindGameObjectWithTag("AudioController").GetComponent<AudioController>();


        AdmobAd.Instance().LoadInterstitialAd(true);

        //unity Initialization
        if (Advertisement.isSupported)
        {
            Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID", false);

        }
        else
        {
            Debug.Log("Platform not supported");
        }

	}
	
	// Update is called once per frame
	void Update ()
    {
        // GetKey is true on every frame the key is held, so this repeats while it is pressed; on
        // Android the back button reports as Escape.
        if (Input.GetKey(KeyCode.Escape))
        {
            _helper.EnableDisable(MainMenuScreen, false);
            _helper.EnableDisable(QuitWindowScreen, true);
        }

	}


    //------------------------//

    public void Play()
    {
        _audioController.PlaySound("ButtonClick");
        // Loads the scene at the next build index after the current one.
        Application.LoadLevel(Application.loadedLevel + 1);
    }


    //------------------//
    public void QuitYes()
    {
        _audioController.PlaySound("ButtonClick");
        Application.Quit();
    }

    public void QuitNo()
    {
        AdmobAd.Instance().ShowInterstitialAd();
        AdmobAd.Instance().LoadInterstitialAd(true);

        _audioController.PlaySound("ButtonClick");
        _helper.EnableDisable(QuitWindowScreen, false);
        _helper.EnableDisable(MainMenuScreen, true);
    }



    public void RateUs()
    {
        _audioController.PlaySound("ButtonClick");
        Application.OpenURL(RateUsLink);
    }

    public void PromoButton()
    {
        _audioController.PlaySound("ButtonClick");
        Application.OpenURL(PromoLink);
    }

    public void MoreGames()
    {
        _audioController.PlaySound("ButtonClick");
        Application.OpenURL(MoreGamesLink);
    }
}
