using UnityEngine;

public class StoryClicksHandler : MonoBehaviour {

    public GameObject OkButton;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}


    /// <summary>
    /// OkButton must be assigned in the inspector, or this throws.
    /// </summary>
    public void EnableOkButton()
    {
        OkButton.SetActive(true);
    }

    public void Ok()
    {
        // Ok and Skip both load the next scene in build order.
        Application.LoadLevel(Application.loadedLevel + 1);
    }

    public void Skip()
    {
        Application.LoadLevel(Application.loadedLevel + 1);
    }
}
