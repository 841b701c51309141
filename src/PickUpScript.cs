using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// Pickup collection is handled by PickUp, not by these empty handlers.
/// </summary>
public class PickUpScript : MonoBehaviour
{


    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }


    void OnTriggerEnter(Collider other)
    {
    }







}
