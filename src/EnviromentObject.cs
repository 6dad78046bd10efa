/*
 * A scenery piece: Hide deactivates it, and ReloadPosition moves it and then activates it again.
 */
using UnityEngine;

public class EnviromentObject : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    public void ReloadPosition(Vector3 pos)
    {
        transform.position = pos;
        gameObject.SetActive(true);
    }
}
