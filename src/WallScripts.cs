/*
 * Side wall behaviour: while the player touches a wall named "WallLeft" or "WallRight", each
 * collision callback turns the player 20% of the way back to zero rotation.
 */
using UnityEngine;

public class WallScripts : MonoBehaviour {



	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnCollisionEnter(Collision other)
    {
        if(other.gameObject.tag == Tags.player)
        {
            if(this.gameObject.name == "WallLeft")
            {
                other.transform.rotation = Quaternion.Lerp(other.transform.rotation, Quaternion.Euler(0, 0, 0), 0.2f);
            }
            else if(this.gameObject.name == "WallRight")
            {
                other.transform.rotation = Quaternion.Lerp(other.transform.rotation, Quaternion.Euler(0, 0, 0), 0.2f);
            }
        }
    }

    void OnCollisionStay(Collision other)
    {
        if (other.gameObject.tag == Tags.player)
        {
            if (this.gameObject.name == "WallLeft")
            {
                // OnCollisionStay repeats for every physics step of contact, so the remaining tilt
                // shrinks by about a fifth each step; for example, a 30 degree lean drops to
                // roughly 24 degrees and then to 19.
                other.transform.rotation = Quaternion.Lerp(other.transform.rotation, Quaternion.Euler(0, 0, 0), 0.2f);
            }
            else if (this.gameObject.name == "WallRight")
            {
                other.transform.rotation = Quaternion.Lerp(other.transform.rotation, Quaternion.Euler(0, 0, 0), 0.2f);
            }
        }
    }


}
