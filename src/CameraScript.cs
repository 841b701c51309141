using UnityEngine;

/// <summary>
/// Garage camera. It turns toward the car in focus, which CarSelectionClicksHandler sets as Target.
/// </summary>
public class CameraScript : MonoBehaviour
{
    public GameObject Target;

    // Update is called once per frame
    void Update()
    {
        if (Target)
        {
            transform.LookAt(Target.transform);
        }
    }
}
