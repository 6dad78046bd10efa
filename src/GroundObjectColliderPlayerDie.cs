/*
 * On player exit from this trigger, calls Die on the player's PlayerObject, which that object must
 * carry.
 */
using UnityEngine;

public class GroundObjectColliderPlayerDie : MonoBehaviour
{
    void OnTriggerExit(Collider coll)
    {
        if (coll.tag == "Player")
        {
            PlayerObject player = coll.gameObject.GetComponent<PlayerObject>();
            player.Die();
        }
    }
}
