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
    /// The crash: the car stops where it is.
    /// </summary>
    public void StopPlayerMovement()
    {
        IsStopped = true;
    }

    public void StartPlayerMovement()
    {
        IsStopped = false;
    }

    public void CloseCall()
    {
        _gameController.Score += CloseCallBonus * _gameController.ScoreMultiplier;
    }
}
