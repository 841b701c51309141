/*
 * String constants for tags and object names, so tag lookups, CompareTag calls and tag comparisons
 * across the game share one spelling. Each value must exactly match a tag or object name set up in
 * the Unity editor.
 */
using UnityEngine;

//All the Tags for all game objects are sotred here

public class Tags : MonoBehaviour {



    public const string gameController = "GameController";

    public const string playerController = "PlayerController";

    public const string trafficController = "TrafficController";

    public const string powerUpController = "PowerUpController";

    public const string guiController = "GUIController";

    public const string pickUpController= "PickUpController";

    public const string levelController = "LevelController";
    
    public const string enemyController = "EnemyController";

    public const string audioController = "AudioController";

    /// <summary>
    /// This value is used with GameObject.Find, so it must match the path generator object's name
    /// rather than a tag.
    /// </summary>
    public const string pathGenerator = "PathGenerator";

    public const string player = "Player";

    public const string traffic = "Traffic";

    public const string playerChasis = "Chasis";

    public const string enemy = "Enemy";

    public const string cameraCollisionEffectPosition = "CameraEffectPosition";

    //Power Ups
    public const string powerUpBomb = "Bomb";

    /// <summary>
    /// The power-up values are tags on pickup objects, and PowerUp sends the picked object's tag
    /// string on to PowerUpController.
    /// </summary>
    public const string powerUpRocketLauncher = "RocketLauncher";

    public const string powerUpBoost = "SpeedBooster";

    public const string powerUpPhoenix = "Phoenix";

    //PickUps
    public const string pickUpCoins = "Coins";

    public const string pickUpCoinsBonus = "CoinsBonus";

    public const string pickUpScoreMultiplier = "ScoreMultiplier";

    public const string pickUpMagnet = "Magnet";


    /// <summary>
    /// TestGameObject looks up the front wheel tags to get their WheelCollider components.
    /// </summary>
    public const string frontRightWheel = "FrontRight";

    public const string frontLeftWheel = "FrontLeft";

    public const string rearRightWheel = "RearRight";

    public const string rearLeftWheel = "RearLeft";

    public const string steerRight = "Steer Right";

    public const string steerLeft = "Steer Left";

    //GUI
    public const string guiCanvas = "GUICanvas";

    //Misc
    public const string walls = "Walls";

    /// <summary>
    /// TrafficController matches spawn points against the same literal text rather than this
    /// constant, so the two must change together.
    /// </summary>
    public const string spawnPoint = "Spawnpoint";

    
}
