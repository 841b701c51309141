/*
 * Keeps a race's score, score multiplier and power-up stock, and turns what the player picks up or
 * presses into effects. PickUpPicked and PowerUpPicked take a tag string from whatever handled the
 * pickup; coins go straight to PlayerPrefs under "Coins", while the other values are fields that
 * last only as long as this scene object. Each Initiated method spends one unit of stock only when
 * there is some, and the bomb and rocket share BlowUp. Awake looks up the traffic controller,
 * player controller and player by tag, so those tagged objects must be in the scene.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// Race state: the score, the coins picked up, and the power-ups in stock and their use.
/// </summary>
public class GameController : MonoBehaviour
{
    public int Score;
    /// <summary>
    /// Starts at 1 and each multiplier pickup adds 1; PlayerController.CloseCall adds
    /// CloseCallBonus times this, so after two multiplier pickups a close call is worth 10 × 3 =
    /// 30.
    /// </summary>
    public int ScoreMultiplier = 1;
    public int CoinsBonus = 10;

    [Header("Power Ups")]
    public int Bombs;
    public int Rockets;
    public int SpeedBoosters;
    public int Phoenixes;
    /// <summary>
    /// SpeedBoost multiplies and later divides by this same factor, so Speed 60 runs at 120 for
    /// SpeedBoostTime seconds and returns to 60; two overlapping boosts give 240, then 120, then
    /// 60.
    /// </summary>
    public float SpeedBoostFactor = 2f;
    public float SpeedBoostTime = 3f;
    public ParticleSystem Explosion;

    private TrafficController _trafficController;
    private PlayerController _playerController;
    private GameObject _player;

    void Awake()
    {
        _trafficController = GameObject.FindGameObjectWithTag(Tags.trafficController).GetComponent<TrafficController>();
        _playerController = GameObject.FindGameObjectWithTag(Tags.playerController).GetComponent<PlayerController>();
        _player = GameObject.FindGameObjectWithTag(Tags.player);
    }

    public void GenerateTraffic()
    {
        // Traffic is only made when TrafficController says it can be.
        if (_trafficController.CanGenerateTraffic)
        {
            _trafficController.GenerateTraffic();
        }
    }

    /// <summary>
    /// pickUpTag is one of the pick-up constants in Tags. Coins are saved, so the garage can spend them.
    /// </summary>
    public void PickUpPicked(string pickUpTag)
    {
        switch (pickUpTag)
        {
            case Tags.pickUpCoins:
                // GetInt gives 0 for a key never set, so the first coin of a fresh save stores 1.
                PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") + 1);
                break;
            case Tags.pickUpCoinsBonus:
                PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") + CoinsBonus);
                break;
            case Tags.pickUpScoreMultiplier:
                ScoreMultiplier++;
                break;
            case Tags.pickUpMagnet:
                CoinAttractor coinAttractor = _player.GetComponent<CoinAttractor>();
                coinAttractor.IsMagnetEnabled = true;
                // The coroutine that turns the magnet off runs on this script.
                StartCoroutine(coinAttractor.DisableMagnet());
                // Tags that match no case change nothing.
                break;
        }
    }

    /// <summary>
    /// powerUpTag is one of the power-up constants in Tags.
    /// </summary>
    public void PowerUpPicked(string powerUpTag)
    {
        switch (powerUpTag)
        {
            case Tags.powerUpBomb:
                Bombs++;
                break;
            case Tags.powerUpRocketLauncher:
                Rockets++;
                break;
            case Tags.powerUpBoost:
                SpeedBoosters++;
                break;
            case Tags.powerUpPhoenix:
                Phoenixes++;
                break;
        }
    }

    public void SpeedBoosterInitiated()
    {
        if (SpeedBoosters > 0)
        {
            SpeedBoosters--;
            StartCoroutine(SpeedBoost());
        }
    }

    IEnumerator SpeedBoost()
    {
        _playerController.Speed *= SpeedBoostFactor;
        yield return new WaitForSeconds(SpeedBoostTime);
        _playerController.Speed /= SpeedBoostFactor;
    }

    /// <summary>
    /// Blows up every traffic car.
    /// </summary>
    public void BombInitiated()
    {
        if (Bombs > 0)
        {
            Bombs--;
            // Each object tagged as traffic goes through BlowUp.
            foreach (GameObject car in GameObject.FindGameObjectsWithTag(Tags.traffic))
            {
                BlowUp(car);
            }
        }
    }

    /// <summary>
    /// Blows up the nearest traffic car ahead of the player.
    /// </summary>
    public void RocketInitiated()
    {
        if (Rockets > 0)
        {
            Rockets--;
            GameObject target = null;
            foreach (GameObject car in GameObject.FindGameObjectsWithTag(Tags.traffic))
            {
                // Keeps the car with the smallest z still ahead of the player: with the player at
                // z 100 and cars at 90, 130 and 115, the target is 115. A car at exactly the
                // player's z is not a target.
                if (car.transform.position.z > _player.transform.position.z && (target == null || car.transform.position.z < target.transform.position.z))
                {
                    target = car;
                }
            }
            // With no car ahead, the rocket is still used up, since the count was lowered above.
            if (target != null)
            {
                BlowUp(target);
            }
        }
    }

    /// <summary>
    /// After a crash, sets the stopped car driving again.
    /// </summary>
    public void PhoenixInitiated()
    {
        // Requiring IsStopped means a phoenix is spent only after a crash, not while driving.
        if (Phoenixes > 0 && _playerController.IsStopped)
        {
            Phoenixes--;
            _playerController.StartPlayerMovement();
        }
    }

    void BlowUp(GameObject car)
    {
        // The explosion is placed from the car's position before the car is destroyed.
        car.GetComponent<TrafficCars>().CreateExplosion(car.transform.position, Explosion);
        Destroy(car);
    }
}
