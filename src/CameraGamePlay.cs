/*
 * While the run is active, follows the player handed in by SetPlayerMove, lerping toward it with z
 * held at the camera's starting z, and turns the camera's x into the distance score each frame.
 */
using UnityEngine;

public class CameraGamePlay : MonoBehaviour
{
    Transform player;
    public float SpeedMoveCamera = 100;
    public Vector3 offset = Vector3.zero;
    Vector3 posInit = Vector3.zero;
    Vector3 posMoveTo = Vector3.zero;
    void Start()
    {
        posInit = transform.position;
    }

    public void SetPlayerMove(Transform transPlayer)
    {
        player = transPlayer;
    }
    // Update is called once per frame
    void Update()
    {
        if (player != null && player.gameObject.activeSelf && Utils.gameRun)
        {
            // Clamped to 1 to 100, so with the default of 100 the speed stays at 100.
            SpeedMoveCamera += 0.05f;
            SpeedMoveCamera = Mathf.Clamp(SpeedMoveCamera, 1, 100);
            posMoveTo = Vector3.Lerp(posMoveTo, player.position, Time.deltaTime * SpeedMoveCamera);
            //share axis z
            posMoveTo.z = posInit.z;
            transform.position = posMoveTo + offset;

            // Uses the camera's x truncated to an integer and floored at 0; the score display is
            // refreshed on every frame the camera follows.
            Utils.DistancePlayer = (int)transform.position.x;
            if (Utils.DistancePlayer <= 0)
            {
                Utils.DistancePlayer = 0;
            }
            UI_GamePlay.instance.panelGameMain.UpdateScore();

        }
    }
}
