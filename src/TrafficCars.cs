/*
 * Traffic car that drives along +z at Speed and removes itself when it is 10 units behind the
 * player or below y -0.5. When it collides with another traffic car it destroys that car, and when
 * it hits the player it reports the hit to TrafficController.
 */
using UnityEngine;

public class TrafficCars : MonoBehaviour {

    GameObject _player;
    PathGenerator _pathGenerator;

    public int Speed = 50;

    private int depthThreshold = 10;
	// Use this for initialization
	void Awake()
    {
    }

	void Start ()
    {
        _player = GameObject.FindGameObjectWithTag(Tags.player);
	}
	
	// Update is called once per frame
	void Update ()
    {
        if(transform.position.z + depthThreshold < _player.transform.position.z)
        {
            Destroy(this.gameObject);
        }

        if(transform.position.y < -0.5)
        {
            Destroy(this.gameObject);
        }

	}


    void FixedUpdate()
    {
        if(gameObject.GetComponent<Rigidbody>() != null)
        {
            // With a Rigidbody, movement goes through MovePosition, so Speed 50 at a 0.02 s step
            // moves the car 1 unit per step. Zeroing the local rotation each step keeps the car
            // upright and facing +z after impacts.
            gameObject.GetComponent<Rigidbody>().MovePosition(gameObject.GetComponent<Rigidbody>().position + new Vector3(0, 0, Speed * Time.fixedDeltaTime));
            transform.localEulerAngles = Vector3.zero;
        }
        else
        {
            // Without a Rigidbody, the car translates along its own forward axis instead of world
            // +z.
            transform.Translate(Vector3.forward * Speed * Time.deltaTime);
        }
    }

    public void CreateExplosion(ContactPoint con, ParticleSystem Explosion)
    {
        Quaternion rot = Quaternion.FromToRotation(Vector3.up, con.normal);
        Instantiate(Explosion, new Vector3(con.point.x, con.point.y, con.point.z), rot);
    }

    public void CreateExplosion(Vector3 pos, ParticleSystem Explosion)
    {
        Instantiate(Explosion, pos, Quaternion.identity);
    }

    void OnCollisionEnter(Collision otherCollider)
    {
        if (otherCollider.gameObject.tag == Tags.traffic)
        {
            Destroy(otherCollider.gameObject);
        }
        else if (otherCollider.gameObject.tag == Tags.player)
        {
            // Passes the player's collider name and this car; TrafficController then destroys the
            // car if it is flipped and otherwise stops the player.
            GameObject.FindGameObjectWithTag(Tags.trafficController).GetComponent<TrafficController>().PlayerCollided(otherCollider.collider.name, gameObject);
        }
    }
}
