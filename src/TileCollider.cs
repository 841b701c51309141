/*
 * Recycles a road tile. Each frame it checks whether the tile lies more than twice its own depth
 * behind the player's rigidbody, and if so, hands its transform to PathGenerator.RepositionTile.
 */
using UnityEngine;

public class TileCollider : MonoBehaviour {

    GameObject _player;

    PathGenerator _pathGenerator;

    public float _zThreshold = 25f;

	// Use this for initialization

    void Awake()
    {
        _pathGenerator = GameObject.Find(Tags.pathGenerator).GetComponent<PathGenerator>();
    }

	void Start () {
        _player = GameObject.FindGameObjectWithTag(Tags.player);
	}
	
	// Update is called once per frame
	void Update () {

        float distanceFromPlayer = _player.transform.position.y - transform.position.y;

        if (transform.position.y + distanceFromPlayer == _player.transform.position.y)
        {
            // Example: a tile at z 0 with renderer depth 50 is recycled once the player passes z
            // 100.
            if ((transform.position.z + 2 * gameObject.GetComponent<Renderer>().bounds.size.z) < _player.GetComponent<Rigidbody>().position.z)
            {
                _pathGenerator.RepositionTile(transform);
            }
        }
	}
}
