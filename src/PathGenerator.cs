/*
 * Builds an endless road by recycling tile objects. Awake finds the scene objects and takes the
 * child of PathGenerator with the greatest z as the last tile. Start clones each prefab in Tiles
 * into the TilesPool object. On each physics step, when the last tile's z is less than
 * DistanceValue ahead of the player, a random pooled tile is moved under PathGenerator, placed
 * flush after the last tile, and traffic is generated. RepositionTile sends a tile back to the
 * pool.
 */
using UnityEngine;
using System.Collections.Generic;

public class PathGenerator : MonoBehaviour
{
    //ints
    public int TileRandomInteger;
    public int tileCounter;

    //gameObjcts
    public GameObject PathGeneratorGo;
    public GameObject TilesPool;
    public GameObject StartTile;
    public GameObject Player;

    //floats
    public float DistanceValue;

    //lists
    public List<GameObject> Tiles;

    //others
    public GameObject LastTile;
    private GameController _gameController;

    void Awake()
    {
        TilesPool = GameObject.Find("TilesPool");
        PathGeneratorGo = GameObject.Find("PathGenerator");
        _gameController = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();
        StartTile = GameObject.Find("StartTile");
        CheckLastTile();



    }

    // Use this for initialization
    void Start()
    {

        Player = GameObject.FindGameObjectWithTag("Player");
        InstantiateTiles();



    }

    // Update is called once per frame
    void Update()
    {

    }
    void FixedUpdate()
    {
        if (LastTile.transform.position.z - Player.transform.position.z < DistanceValue)
        {
            SpawnTile();
        }
    }

    private void SpawnTile()
    {
        // The int overload excludes the max, so any pool child can be picked.
        int _randomTileNumber = Random.Range(0, TilesPool.transform.childCount);
        Transform _tileToSpawn = TilesPool.transform.GetChild(_randomTileNumber);
        // Reparenting takes the tile out of the pool, so it cannot be picked again until
        // RepositionTile puts it back.
        _tileToSpawn.parent = PathGeneratorGo.transform;
        // Adds half of each tile's renderer depth so the two tiles touch: with depths 20 and 30
        // and the last tile at z 100, the new tile's centre goes to 125.
        _tileToSpawn.position = new Vector3(LastTile.transform.position.x,
            LastTile.transform.position.y,
            LastTile.transform.position.z + (LastTile.GetComponent<Renderer>().bounds.size.z / 2
            + _tileToSpawn.GetComponent<Renderer>().bounds.size.z / 2));

        LastTile = _tileToSpawn.gameObject;

        _gameController.GenerateTraffic();
    }

    private void InstantiateTiles()
    {
        foreach (GameObject _tile in Tiles)
        {
            var _newTile = Instantiate(_tile, TilesPool.transform.position, Quaternion.identity);
            if (_newTile != null)
            {
                _newTile.transform.parent = TilesPool.transform;
            }
        }
    }
    private void CheckLastTile()
    {
        int _tileNumber = PathGeneratorGo.transform.childCount;
        Transform[] _transformList = new Transform[_tileNumber];
        for (int i = 0; i < _tileNumber; i++)
        {
            _transformList[i] = PathGeneratorGo.transform.GetChild(i);
        }
        SearchTile(_transformList);

    }

    private void SearchTile(Transform[] transforms)
    {
        // Starts from the first child, so at least one tile must sit under PathGenerator when
        // Awake runs.
        LastTile = transforms[0].gameObject;

        for (int i = 0; i < transforms.Length; i++)
        {
            if (LastTile.transform.position.z > transforms[i].position.z)
                continue;
            if (LastTile.transform.position.z < transforms[i].position.z)
            {
                LastTile = transforms[i].gameObject;
            }
        }

    }

    public void RepositionTile(Transform tile)
    {
        tile.position = TilesPool.transform.position;
        tile.parent = TilesPool.transform;
    }
}
