using UnityEngine;

/// <summary>
/// Menu variant of the camera. Height still eases toward target.y + height, but the x-z offset is
/// fixed.
/// </summary>
[AddComponentMenu("Camera-Control/Smooth Follow CSharp Main Menu")]
public class SmoothFollowCSharpMainMenu : MonoBehaviour
{
    public Transform target;

    public float distance = 10.0f;

    public float height = 5.0f;

    public float heightDamping = 2.0f;

    public float rotationDamping = 3.0f;

    public bool IsDestroyed;

    public bool IsMove;

    bool HasChanged;

    void Awake()
    {
    }


    void Start()
    {
       
    }

    void LateUpdate()
    {
        // Early out if we don't have a target
        if (!target)
            return;

        float wantedRotationAngle = target.eulerAngles.y;
        float wantedHeight = target.position.y + height;

        float currentRotationAngle = transform.eulerAngles.y;
        float currentHeight = transform.position.y;

        // Damp the rotation around the y-axis
        currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);

        // Damp the height
        currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);

        // Convert the angle into a rotation
        Quaternion currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);

        // Set the position of the camera on the x-z plane to:
        // distance meters to the left of the target
        transform.position = target.position;
        // -Vector3.right is world-space left, so the offset ignores which way the target faces.
        // With distance 10, the camera sits 10 units toward -x.
        transform.position += (-Vector3.right * distance);

        // Set the height of the camera
        transform.position = new Vector3(transform.position.x,currentHeight,transform.position.z);

        transform.LookAt(target);
    }
}
