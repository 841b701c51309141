/*
 * Keeps one menu car's price and lock state: Start clears the lock if PlayerPrefs holds 1 under
 * CarName, and UnlockCar subtracts Price from the stored coins, updates the coin text on the
 * ClicksHandler object and saves that 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainMenuCarScript : MonoBehaviour
{


    public float RotationSpeed;

    [Header("Car Information")]
    public bool IsFocused;

    public string CarName;
    public int Price;
    public bool IsLocked = true;


    [Header("GUI ELements")]
    public GameObject LockedPanel;
    public Text PriceVisual;
    public Sprite CarNameImage;

    // Use this for initialization
    void Start()
    {
        if (IsLocked && PlayerPrefs.GetInt(CarName) == 1)
        {
            //unlock car
            IsLocked = false;
        }
    }



    // Update is called once per frame
    void Update()
    {
        if (IsFocused)
        {
            // Scaled by frame time, so RotationSpeed is in degrees per second about the car's own
            // up axis.
            transform.Rotate(Vector3.up * RotationSpeed * Time.deltaTime);

        }
    }


    public void UnlockCar()
    {
        IsLocked = false;
        PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") - Price);
        GameObject.Find("ClicksHandler").GetComponent<CarSelectionClicksHandler>().CoinsText.text = PlayerPrefs.GetInt("Coins").ToString();
        
        PlayerPrefs.SetInt(CarName, 1);
    }

    public void SetLockedCarStats()
    {
        PriceVisual.text = Price.ToString();
    }


}
