using UnityEngine;

/// <summary>
/// One ground tile: its spawn points and the trigger that asks for the next tile.
/// </summary>
public class GroundObject : MonoBehaviour
{
    public GroundControl groundControl;

    //last object ground
    public GameObject colliderLoadNextGround;
    //Vi tri de random model
    public Transform[] lstPosObject;
    // Use this for initialization
    void Start()
    {

    }

    public void LoadNextGround()
    {
        // Switched off first so leaving the trigger loads the next tile only once.
        colliderLoadNextGround.SetActive(false);
        GroundControl.instance.LoadNextGround();
    }

    //Reload show
    public void ReloadShow(int numLoadGround)
    {
        colliderLoadNextGround.SetActive(true);
        gameObject.SetActive(true);
        // Tile x is distanceX times its count, e.g. the fourth tile sits at 90.
        transform.position = new Vector3(groundControl.distanceX * numLoadGround, transform.position.y, transform.position.z);
    }

    //Hide object ground
    public void HideGround()
    {
         gameObject.SetActive(false);
    }
}
