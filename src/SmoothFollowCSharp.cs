/*
 * Follow camera run in LateUpdate, after targets have moved for the frame. It eases its yaw and
 * height toward the target, then sets its x and z at distance behind the target along the eased
 * yaw. Once IsDestroyed is set, it instead uses one of the fixed diagonal offsets chosen in Start.
 * In both cases it finally turns to look at the target.
 */
using UnityEngine;

[AddComponentMenu("Camera-Control/Smooth Follow CSharp")]
public class SmoothFollowCSharp : MonoBehaviour
{
    public Transform target;

    public float distance = 10.0f;

    public float height = 5.0f;

    public float heightDamping = 2.0f;

    public float rotationDamping = 3.0f;

    public bool IsDestroyed;

    bool HasChanged;

    public int RandomEffectPosition;

    void Awake()
    {
    }


    void Start()
    {
        // The integer overload of Range excludes its max, so this yields 0 or 1.
        RandomEffectPosition = UnityEngine.Random.Range(0,2);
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
        // distance meters behind the target


        if (IsDestroyed)
        {
            // With distance 10, case 0 puts the camera 20 units to the right of the target and 20
            // behind it, while case 1 mirrors this to the left; the height still comes from the
            // eased value below.
            switch(RandomEffectPosition)
            {
                case 0: transform.position = new Vector3(target.position.x + (distance * 2), target.position.y, target.position.z - (distance * 2));
                        break;
                case 1:transform.position = new Vector3(target.position.x - (distance * 2), target.position.y,target.position.z - (distance * 2));
                        break;
                case 2 :transform.position = new Vector3(target.position.x - (distance * 2), target.position.y, target.position.z + (distance * 4));
                        break;
                case 3:transform.position = new Vector3(target.position.x+(distance*2),target.position.y,target.position.z +(distance*4));
                        break;

            }
        }
        else
        {
            transform.position = target.position;
            // Steps back along the eased heading, so at yaw 0 and distance 10 the camera sits 10
            // units lower on z than the target.
            transform.position -= currentRotation * Vector3.forward * distance;
        }

        // Set the height of the camera
        transform.position = new Vector3(transform.position.x,currentHeight,transform.position.z);

        transform.LookAt(target);
    }
}
