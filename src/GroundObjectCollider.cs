/*
 * On player exit, asks this tile to load the next ground; the tile disables this trigger until it
 * is placed again.
 */
using UnityEngine;

public class GroundObjectCollider : MonoBehaviour
{
    public GroundObject groundObject;
    // Use this for initialization
    void Start()
    {

    }

    void OnTriggerExit(Collider coll)
    {
        if (coll.tag == "Player")
        {
            groundObject.LoadNextGround();
        }
    }
}
