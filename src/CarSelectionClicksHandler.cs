/*
 * Drives a car-selection menu in which left and right buttons step through an ordered array of
 * cars, point the main camera's CameraScript at the chosen one, and show either the locked or
 * normal panel depending on that car's lock state. The index CurrentCarNumber is the shared state:
 * GoRight, GoLeft, Buy and Play all read it, and Play saves it to PlayerPrefs under "Car Number"
 * before loading the next scene. Buying compares the car's price with the stored "Coins" count and
 * shows a timed low-coins dialog when the player cannot afford it.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class CarSelectionClicksHandler : MonoBehaviour
{
    /// <summary>
    /// Ordered list of selectable cars, each with a MainMenuCarScript; CurrentCarNumber indexes
    /// into it.
    /// </summary>
    public GameObject[] SelecitonCars;
    /// <summary>
    /// Starts at 0, so Start focuses the first car; the array must not be empty or Start throws.
    /// </summary>
    public int CurrentCarNumber = 0;
    /// <summary>
    /// Set in Start from the array length, so GoRight's bound check is valid only after Start has
    /// run.
    /// </summary>
    public int TotalCars;
    private AdsController _ads;
    private Helper _helper;

    [Header("Hud")] public Text CoinsText;
    public GameObject LockedPanel;
    public GameObject NormalPanel;
    public GameObject LowCoinsErrorDialog;
    public GameObject LoadingText;
    private AudioController _audioController;
    public Image CarNameImage;

    // Use this for initialization
    void Awake()
    {
        _helper = new Helper();
        _audioController = GameObject.FindGameObjectWithTag("AudioController").GetComponent<AudioController>();
    }

    void Start()
    {
        // The interstitial is loaded at startup so that Play and a failed Buy have an ad to show.
        AdmobAd.Instance().LoadInterstitialAd(true);
        PopulateHud();
        
        TotalCars = SelecitonCars.Length;
        SelecitonCars[CurrentCarNumber].GetComponent<MainMenuCarScript>().IsFocused = true;
    }

    void PopulateHud()
    {
        CoinsText.text = PlayerPrefs.GetInt("Coins").ToString();    
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKey(KeyCode.Escape))
        {
            // back handler - for handling Android hard button back click event
            Application.LoadLevel(0); 
        }
    }

    /// <summary>
    /// Does nothing on the last car: with 4 cars and CurrentCarNumber 3, 3 + 1 &lt; 4 is false.
    /// </summary>
    public void GoRight()
    {
        if (CurrentCarNumber + 1 < TotalCars)
        {

            CurrentCarNumber++;
            // The camera target must be set before ResetRotation runs, because ResetRotation keeps
            // only the car matching this target focused.
            Camera.main.GetComponent<CameraScript>().Target = SelecitonCars[CurrentCarNumber];
            SelecitonCars[CurrentCarNumber].GetComponent<MainMenuCarScript>().IsFocused = true;
            CarNameImage.sprite = SelecitonCars[CurrentCarNumber].GetComponent<MainMenuCarScript>().CarNameImage;
            if (SelecitonCars[CurrentCarNumber].GetComponent<MainMenuCarScript>().IsLocked)
            {
                _helper.EnableDisable(LockedPanel,true);
                _helper.EnableDisable(NormalPanel, false);
                // Only locked cars get SetLockedCarStats; unlocked cars switch panels without
                // touching stats.
                SelecitonCars[CurrentCarNumber].GetComponent<MainMenuCarScript>().SetLockedCarStats();
            }
            else
            {
                _helper.EnableDisable(LockedPanel, false);
                _helper.EnableDisable(NormalPanel, true);
            }
            ResetRotation();
        }	
    }

        
    /// <summary>
    /// Does nothing on the first car (index 0); otherwise it mirrors GoRight one step to the left.
    /// </summary>
    public void GoLeft()
    {
        if (CurrentCarNumber > 0)
        {

            CurrentCarNumber--;
            Camera.main.GetComponent<CameraScript>().Target = SelecitonCars[CurrentCarNumber];
            SelecitonCars[CurrentCarNumber].GetComponent<MainMenuCarScript>().IsFocused = true;
            CarNameImage.sprite = SelecitonCars[CurrentCarNumber].GetComponent<MainMenuCarScript>().CarNameImage;
            if (SelecitonCars[CurrentCarNumber].GetComponent<MainMenuCarScript>().IsLocked)
            {

                _helper.EnableDisable(NormalPanel, false);
                _helper.EnableDisable(LockedPanel, true);
                SelecitonCars[CurrentCarNumber].GetComponent<MainMenuCarScript>().SetLockedCarStats();
            }
            else
            {
                _helper.EnableDisable(NormalPanel, true);
                _helper.EnableDisable(LockedPanel, false);
            }
            ResetRotation();
        }
    }

    /// <summary>
    /// Unfocuses every other focused car and snaps its rotation back to identity. Matching is by
    /// name, so a car with the same name as the target is left untouched.
    /// </summary>
    private void ResetRotation()
    {
        for (int i = 0; i < SelecitonCars.Length; i++)
        {
            if (SelecitonCars[i].name != Camera.main.GetComponent<CameraScript>().Target.name)
            {
                if (SelecitonCars[i].GetComponent<MainMenuCarScript>().IsFocused)
                {
                    SelecitonCars[i].GetComponent<MainMenuCarScript>().IsFocused = false;
                    SelecitonCars[i].transform.rotation = Quaternion.identity;
                }
            }
        }
    }

    /// <summary>
    /// Waits 1.55 seconds, then points the SmoothFollowCSharpMainMenu camera component at the car
    /// at the given index.
    /// </summary>
    IEnumerator ChangeCar(int currentCarNumber)
    {
        yield return new WaitForSeconds(1.55F);
        Camera.main.GetComponent<SmoothFollowCSharpMainMenu>().target = SelecitonCars[currentCarNumber].transform;
    }


    public void Play()
    {
        AdmobAd.Instance().ShowInterstitialAd();
        AdmobAd.Instance().LoadInterstitialAd(true);
        _audioController.PlaySound("ButtonClick");
        EnableLoading(); 
        // The next scene reads this key to know which car was chosen.
        PlayerPrefs.SetInt("Car Number", CurrentCarNumber);
        // Loads the scene whose build index is one after the current scene.
        Application.LoadLevelAsync(Application.loadedLevel + 1);
    }

    public void Buy()

    {
        if (SelecitonCars[CurrentCarNumber].GetComponent<MainMenuCarScript>().IsLocked)
        {
            // An equal amount is enough: a price of 500 with 500 coins unlocks the car.
            if (SelecitonCars[CurrentCarNumber].GetComponent<MainMenuCarScript>().Price <= PlayerPrefs.GetInt("Coins"))
            {
                SelecitonCars[CurrentCarNumber].GetComponent<MainMenuCarScript>().UnlockCar();
                _helper.EnableDisable(LockedPanel, false);
                _helper.EnableDisable(NormalPanel, true);

            }
            else
            {
                AdmobAd.Instance().ShowInterstitialAd();
                AdmobAd.Instance().LoadInterstitialAd(true);
                _audioController.PlaySound("RejectBuy");
                StartCoroutine(LowCoins());
            }
        }
    }

    /// <summary>
    /// Shows the low-coins dialog for 1.5 seconds, then hides it; it must be started with
    /// StartCoroutine.
    /// </summary>
    IEnumerator LowCoins()
    {
        _helper.EnableDisable(LowCoinsErrorDialog,true);
        yield return new WaitForSeconds(1.5F);
        _helper.EnableDisable(LowCoinsErrorDialog,false);
    }

    public void EnableLoading()
    {
        _helper.EnableDisable(LoadingText,true);
    }
   
}
