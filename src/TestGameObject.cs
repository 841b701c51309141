/*
 * Hold-to-steer button: pointer down and pointer up toggle a pressed flag. While pressed with
 * ButtonName "Right", Update sets both front wheel colliders to MaxSteer, and once released it
 * returns both to 0 every frame.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class TestGameObject : MonoBehaviour, IPointerDownHandler, IPointerUpHandler {

    public WheelCollider FR;
    public WheelCollider FL;
    public float TurnSpeed;
    public float MaxSteer;
    public float TurnValue;
    public string ButtonName;
    bool _isPressed;

    GameObject Player;
    GameObject _playerController;
    bool _isAnimationPlayed = false;

    void Awake()
    {
        Player = GameObject.FindGameObjectWithTag(Tags.player);
        _playerController = GameObject.FindGameObjectWithTag(Tags.playerController);
        // Both front wheel objects must exist with their tags when Awake runs, because
        // GetComponent is called on the lookup result directly.
        FR = GameObject.FindGameObjectWithTag(Tags.frontRightWheel).GetComponent<WheelCollider>();
        FL = GameObject.FindGameObjectWithTag(Tags.frontLeftWheel).GetComponent<WheelCollider>();
    }

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        if (_isPressed)
        {
            // Any other ButtonName leaves the steer angles unchanged while the button is pressed.
            switch (ButtonName)
            {
                case "Right":
                    {
                        //HArdcoded
                        Debug.Log("Getting Right LongPress");
                        FL.steerAngle = MaxSteer;
                        FR.steerAngle = MaxSteer;
                        break;
                    }

            }

        }
        else if (!_isPressed)
        {
            // Releasing the button writes 0 every frame, so any other steering of these wheels is
            // overridden while this button is up.
            TurnValue = 0f;
            
             FL.steerAngle = 0;
            FR.steerAngle = 0;
        }
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        _isPressed = true;
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        _isPressed = false;
    }
}
