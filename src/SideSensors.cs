using UnityEngine;

/// <summary>
/// Holds no fields or logic, and both callbacks are empty.
/// </summary>
public class SideSensors : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
