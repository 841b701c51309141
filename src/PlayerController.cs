using UnityEngine;

/// <summary>
/// Drives the car tagged Player: forward along +z at Speed, and sideways as far as the front wheels are
/// steered.
/// </summary>
public class PlayerController : MonoBehaviour
{
    public float Speed = 60f;
    // Sideways units per second for each degree of steer.
    public float SteerFactor = 0.1f;
    public int CloseCallBonus = 10;
    public bool IsStopped;
    // The car models in garage order; only the one chosen there is shown.
    public GameObject[] Cars;

    private GameObject _player;
    private WheelCollider _frontRight;
    private WheelCollider _frontLeft;
    private GameController _gameController;

    void Awake()
    {
        _player = GameObject.FindGameObjectWithTag(Tags.player);
        _frontRight = GameObject.FindGameObjectWithTag(Tags.frontRightWheel).GetComponent<WheelCollider>();
        _frontLeft = GameObject.FindGameObjectWithTag(Tags.frontLeftWheel).GetComponent<WheelCollider>();
        _gameController = GameObject.FindGameObjectWithTag(Tags.gameController).GetComponent<GameController>();
        for (int i = 0; i < Cars.Length; i++)
        {
            Cars[i].SetActive(i == PlayerPrefs.GetInt("Car Number"));
        }
    }

    void FixedUpdate()
    {
        if (!IsStopped)
        {
            // Moved like the traffic, through the Rigidbody.
            Rigidbody body = _player.GetComponent<Rigidbody>();
            float steer = (_frontRight.steerAngle + _frontLeft.steerAngle) / 2;
            body.MovePosition(body.position + new Vector3(steer * SteerFactor, 0, Speed) * Time.fixedDeltaTime);
        }
    }

    /// <summary>
    /// The crash: the car stops where it is, and the chase camera switches to its crash view.
    /// </summary>
    public void StopPlayerMovement()
    {
        IsStopped = true;
        Camera.main.GetComponent<SmoothFollowCSharp>().IsDestroyed = true;
    }

    public void StartPlayerMovement()
    {
        IsStopped = false;
        Camera.main.GetComponent<SmoothFollowCSharp>().IsDestroyed = false;
    }

    public void CloseCall()
    {
        _gameController.Score += CloseCallBonus * _gameController.ScoreMultiplier;
    }
}
