/*
 * Relays power-up events to the GameController found by tag in Awake. Pickups from PowerUp arrive
 * as a tag string through PowerUpTaken, and button presses from PowerUpClicksHandler arrive
 * through the Initiate methods, each of which maps to one GameController call.
 */
using UnityEngine;

public class PowerUpController : MonoBehaviour {

    GameController _gameController;

    void Awake()
    {
        _gameController = GameObject.FindGameObjectWithTag(Tags.gameController).GetComponent<GameController>();
    }

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// name is the tag of the picked-up object, as sent by PowerUp.
    /// </summary>
    public void PowerUpTaken(string name)
    {
        _gameController.PowerUpPicked(name);
    }

    public void InitiateSpeedBoostRequest()
    {
        _gameController.SpeedBoosterInitiated();
    }
    

    public void InitiateBombRequest()
    {
        _gameController.BombInitiated();
        Debug.Log("Game Controller  Got the Bomb Request");
    }

    public void InitiatePhoenixRequest()
    {
        _gameController.PhoenixInitiated();
    }

    public void InitiateRocketRequest()
    {
        _gameController.RocketInitiated();
    }


}
