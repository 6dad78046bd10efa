/*
 * On player exit, deactivates this tile, which GroundControl reactivates when it places the tile
 * ahead.
 */
using UnityEngine;

public class GroundObjectColliderHide : MonoBehaviour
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
            groundObject.HideGround();
        }
    }

}
