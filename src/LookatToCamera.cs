using UnityEngine;

/// <summary>
/// Keeps a world-space bar facing the main camera and pinned to tranPos.
/// </summary>
public class LookatToCamera : MonoBehaviour
{
    public BarHPItem barHPItem;
    Vector3 lookat;
    public Transform tranPos;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        lookat.Set(Camera.main.transform.position.x, Camera.main.transform.position.y, Camera.main.transform.position.z);
        transform.LookAt(lookat);
        if (tranPos != null)
        {
            // Without a target the bar stays where it was spawned.
            transform.position = tranPos.position;
        }
    }
}
