/*
 * Click targets for the four power-up buttons: each public method relays one request to the
 * PowerUpController found by tag in Awake, then logs it, and the power-up effects themselves
 * happen in GameController.
 */
using UnityEngine;

public class PowerUpClicksHandler : MonoBehaviour {

    PowerUpController _powerUpController;

    void Awake()
    {
        // The controller object must exist and carry this tag when Awake runs, because
        // GetComponent is called directly on the lookup result.
        _powerUpController = GameObject.FindGameObjectWithTag(Tags.powerUpController).GetComponent<PowerUpController>();
    }

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void SpeedBooster()
    {
        _powerUpController.InitiateSpeedBoostRequest();
        Debug.Log("Got the Speed request");
    }

    public void Bomb()
    {
        _powerUpController.InitiateBombRequest();
        Debug.Log("Got the bomb request");
    }

    public void RocketLauncher()
    {
        _powerUpController.InitiateRocketRequest();
        Debug.Log("Got the Rocket request");
    }

    public void Phoenix()
    {
        _powerUpController.InitiatePhoenixRequest();
        Debug.Log("Got the Phoenix request");
    }
}
