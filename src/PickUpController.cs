/*
 * Spawns a random prefab from PickUps at a random x across the road on the current last tile,
 * repeating every 3 to 10 seconds while the object is active. It also forwards the tags of taken
 * pickups to GameController.
 */
using UnityEngine;
using System.Collections;

public class PickUpController : MonoBehaviour
{
    private GameController _gameController;
    private PathGenerator _pathGenerator;
    public GameObject[] PickUps;


    void Awake()
    {
        _gameController = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();
        _pathGenerator = GameObject.FindGameObjectWithTag("PathGenerator").GetComponent<PathGenerator>();
    }

    /// <summary>
    /// Start runs as a coroutine: the first pickup appears at once, and each wait then draws a new
    /// random delay.
    /// </summary>
    IEnumerator Start()
    {
        while (true)
        {
            GeneratePickUp();
            yield return new WaitForSeconds(Random.Range(3f, 10f));
        }

    }

    // Update is called once per frame
    void Update()
    {


    }

    void GeneratePickUp()
    {
        int pickup = Random.Range(0, PickUps.Length);
        Instantiate(
            PickUps[pickup],
            new Vector3(Random.Range(-3.68f, 3.68f), _pathGenerator.LastTile.transform.position.y + 1.3f, _pathGenerator.LastTile.transform.position.z),
            Quaternion.identity);


    }


    public void PickUpTaken(string name)
    {
        _gameController.PickUpPicked(name);
    }
}
