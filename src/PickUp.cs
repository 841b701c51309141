/*
 * Drives one pickup on the road. Once it lies more than 10 units behind the player on z, it
 * destroys itself. When the player's collider enters its trigger, it reports its tag to
 * PickUpController, spawns the effect for coin tags and destroys itself.
 */
using UnityEngine;

public class PickUp : MonoBehaviour
{


    //prefabs
    public GameObject PickupMagicEffect;

    //others
    private PickUpController _pickUpController;



    private GameObject _player;
    // Use this for initialization

    void Awake()
    {

        _pickUpController = GameObject.FindGameObjectWithTag("PickUpController").GetComponent<PickUpController>();
    }

    void Start()
    {

        _player = GameObject.FindGameObjectWithTag("Player");
    }

    // Update is called once per frame
    void Update()
    {
        if ((transform.position.z + 10) < GameObject.FindGameObjectWithTag("Player").transform.position.z)
        {
            Destroy(gameObject);
        }
    }

    void OnTriggerEnter(Collider other)
    {
        GameObject otherGameObject;
        // Colliders on child objects resolve to their hierarchy root, so a hit on any part of the
        // player car matches _player.
        if ((other.transform.parent != null) && (other.transform.parent.root != null))
        {
            otherGameObject = other.transform.parent.root.gameObject;
        }
        else
        {
            otherGameObject = other.gameObject;

        }

        //pick up
        if (otherGameObject == _player)
        {
            _pickUpController.PickUpTaken(gameObject.tag);
            if ((gameObject.tag == "Coins") || (gameObject.tag == "CoinsBonus"))
            {
                Instantiate(PickupMagicEffect, other.transform.position, Quaternion.identity);
            }
            Destroy(gameObject);
        }


    }
}
