/*
 * Trigger volume that calls PlayerController.CloseCall when the player's child collider named
 * "frontcollider" leaves it.
 */
using UnityEngine;

public class TrafficTriggerZone : MonoBehaviour {

    PlayerController _playerController;
	// Use this for initialization

    void Awake()
    {
        _playerController = GameObject.FindGameObjectWithTag(Tags.playerController).GetComponent<PlayerController>();
    }

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnTriggerExit(Collider otherCollider)
    {
        // Colliders without a parent are skipped, so the parent tag check below never reads
        // through a null parent.
        if (otherCollider.transform.parent == null)
        {
            return;
        }

        if (otherCollider.transform.parent.gameObject.tag == Tags.player && otherCollider.gameObject.name == "frontcollider")
        {
            _playerController.CloseCall();
        }

    }
}
