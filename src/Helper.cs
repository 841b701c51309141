using UnityEngine;

public class Helper
{
    /// <summary>
    /// Shows or hides the object.
    /// </summary>
    public void EnableDisable(GameObject go, bool value)
    {
        go.SetActive(value);
    }
}
