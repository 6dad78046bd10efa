using UnityEngine;

/// <summary>
/// Orbits the menu camera around posMid at speedRotate degrees per second.
/// </summary>
public class CameraMenu : MonoBehaviour
{

    public Transform posMid;
    public float speedRotate = 10;


    // Update is called once per frame
    void Update()
    {
        transform.RotateAround(posMid.position, Vector3.up, Time.deltaTime * speedRotate);
    }
}
