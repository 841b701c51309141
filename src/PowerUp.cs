/*
 * Pickup that removes itself once it falls more than 10 units behind the player on z. On contact
 * with the player it destroys itself and reports its own tag to PowerUpController, which passes it
 * on to GameController.
 */
using UnityEngine;

public class PowerUp : MonoBehaviour {

    GameObject _player;
    PowerUpController _powerUpController;

    void Awake(){
        _powerUpController = GameObject.FindGameObjectWithTag (Tags.powerUpController).GetComponent<PowerUpController>();
    }

	// Use this for initialization
	void Start () {
        _player = GameObject.FindGameObjectWithTag(Tags.player);
	}
	
	// Update is called once per frame
	void Update () {
        if (transform.position.z + 10 < GameObject.FindGameObjectWithTag(Tags.player).transform.position.z)
        {
            Destroy(this.gameObject);
        }
	}

    void OnTriggerEnter(Collider other)
    {
        GameObject parentGo;
        // A collider on a child object is mapped to the root of its hierarchy, so a hit on any
        // part of the player counts as the player.
        if(other.transform.parent != null && other.transform.parent.root != null)
        {
            parentGo = other.transform.parent.root.gameObject;
        }
        else
        {
            parentGo = other.gameObject;
        }

        if (parentGo == _player)
        {
            Destroy(this.gameObject);
            _powerUpController.PowerUpTaken(this.gameObject.tag);
        }
    }
}
