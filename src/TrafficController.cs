/*
 * Spawns traffic onto the newest road tile and decides what happens when a traffic car hits the
 * player. GenerateTraffic collects the spawn points under PathGenerator.LastTile into SpawnPoints,
 * places one to four random cars from DummyCars on them, and then empties the list. TrafficCars
 * calls PlayerCollided when it touches the player.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class TrafficController : MonoBehaviour {

    public List<GameObject> DummyCars;

    public float RandomValue;
    public float minValue = 1f;
    public float maxValue = 3f;

    private int _prevCarRandomVal = 0;


    GameObject _player;
    PlayerController _playerController;
    PathGenerator _pathGenerator;

    public bool CanGenerateTraffic = true;

    private int TrafficIterationCount;
    
    public  float[] TrafficRandomPositions;

    public GameObject LastGeneratedCar;

    public float CarInstantiationOffset;

    public List<GameObject> SpawnPoints;


    void Awake()
    {
        _playerController = GameObject.FindGameObjectWithTag(Tags.playerController).GetComponent<PlayerController>();
        _pathGenerator = GameObject.Find(Tags.pathGenerator).GetComponent<PathGenerator>();
        SpawnPoints = new List<GameObject>();
    }

	// Use this for initialization
	void Start ()
    {
        _player = GameObject.FindGameObjectWithTag(Tags.player);
        LastGeneratedCar = _pathGenerator.LastTile;
    }
	
	// Update is called once per frame
	void Update () {
	
	}

    public void GenerateTraffic()
    {
        // The integer overload of Range excludes its max, so count is between 1 and 4.
        int count = UnityEngine.Random.Range(1, 5);
        int _prevNum = 0;
        foreach (Transform child in _pathGenerator.LastTile.GetComponentsInChildren<Transform>())
        {
            if (child.gameObject.CompareTag("Spawnpoint"))
            {
                SpawnPoints.Add(child.gameObject);
                Debug.Log("Added");
            }

        }
        for (int i = 0; i < count; i++)
        {
            int randomSpawnPoint = GenerateRandomNumber(0, SpawnPoints.Count);
            // Only consecutive picks are kept apart, so with three spawn points the order 0, 1, 0
            // is still possible.
            while (i > 0 && randomSpawnPoint == _prevNum)
            {
                Debug.Log("Go to Used");
                randomSpawnPoint = GenerateRandomNumber(0, SpawnPoints.Count);
            }
            _prevNum = randomSpawnPoint;
            Instantiate(DummyCars[UnityEngine.Random.Range(0, DummyCars.Count)], SpawnPoints[randomSpawnPoint].transform.position, Quaternion.identity);
        }
        // Clearing the list here means each call sees only the spawn points of the current
        // LastTile.
        SpawnPoints.Clear();

    }



    int GenerateRandomNumber(int min, int max)
    {

        return UnityEngine.Random.Range(min, max);

    }

    public void PlayerCollided(string colliderName, GameObject parentGo)
    {
        // A car rolled upside down, with a z rotation of exactly 180, is removed; any other
        // contact halts the player through PlayerController.
        if (parentGo.transform.localEulerAngles.z == 180f)
        {
            Debug.Log("Triggered with the right angle");
            Destroy(parentGo);
        }


        else
        {
            _playerController.StopPlayerMovement();
        }
    }

}
