/*
 * While IsMagnetEnabled is set, each frame pulls every collider tagged "Coins" within 20 units
 * halfway toward this object. DisableMagnet, run as a coroutine, clears the flag after MagnetTime
 * seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CoinAttractor : MonoBehaviour {

	public bool                  IsMagnetEnabled;
	public float                 MagnetTime;

	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(IsMagnetEnabled)
		{
            Collider[] coins = Physics.OverlapSphere(gameObject.transform.position, 20.0f);
            foreach (Collider coin in coins)
            {
				if(coin.tag == "Coins")
                {
					Debug.Log("Tags Matched");
					// A fraction of 0.5 halves the remaining distance each frame, so a coin closes
					// in quickly without landing exactly on the attractor.
					coin.transform.position = Vector3.Slerp(coin.transform.position,gameObject.transform.position,0.5f);
                }
            }
		}
	}

	public IEnumerator DisableMagnet()
	{
		yield return new WaitForSeconds(MagnetTime);
		IsMagnetEnabled = false;
	}
}
