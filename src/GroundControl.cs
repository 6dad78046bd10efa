/*
 * Recycles a fixed array of ground tiles along x. numberGroundCurrent counts the tiles placed so
 * far, and each tile's x is distanceX times that count. indexListGroundCurrent picks the array
 * entry to reuse next and wraps to 0. The StartRunning event lays the first two tiles. Each
 * LoadNextGround, reached from a tile's trigger, moves the next entry ahead and fills each of its
 * spawn points with one zombie, spike or collectible.
 */
using UnityEngine;

public class GroundControl : MonoBehaviour
{

    public static GroundControl instance;

    //So luong map da tao
    int numberGroundCurrent = 0;
    //index cua map hien tai
    int indexListGroundCurrent = 0;

    public GroundObject[] lstGround;

    public float distanceX = 30;
    void Awake()
    {
        instance = this;
    }
    // Use this for initialization
    void Start()
    {
    }


    void OnEnable()
    {
        // Subscribing here lets the StartRunning call fired by GamePlayManager reach
        // RunningGround; OnDisable removes the handler so a disabled object gets no calls.
        EventControl.StartRunning += RunningGround;
    }

    void OnDisable()
    {
        EventControl.StartRunning -= RunningGround;
    }

    /// <summary>
    /// Lays tiles 0 and 1 at x 0 and 30 and leaves the index at the next tile, 0 again when there
    /// are only two; needs at least two tiles.
    /// </summary>
    void RunningGround()
    {
        for (int i = 0; i < 2; i++)
        {
            lstGround[i].ReloadShow(numberGroundCurrent);
            numberGroundCurrent++;
            indexListGroundCurrent = (indexListGroundCurrent + 1) % lstGround.Length;
        }
    }

    public void LoadNextGround()
    {

        //0.2.3
        //0.--->
        //1.3.4
        //---->index == list index=2
        //2.4.5
        //======>reset index= 0
        lstGround[indexListGroundCurrent].ReloadShow(numberGroundCurrent);
        // ReloadObject runs before the index advances, so it fills the tile just placed. Example
        // with three tiles: after the start, the index is 2 and the count is 2. This call puts
        // tile 2 at x 60, then the count becomes 3 and the index wraps to 0.
        ReloadObject();
        numberGroundCurrent++;

        indexListGroundCurrent++;
        if (indexListGroundCurrent >= lstGround.Length)
        {
            indexListGroundCurrent = 0;
        }


    }


    //Load model
    void ReloadObject()
    {
        // Spawn positions are read after ReloadShow has moved the tile.
        for (int i = 0; i < lstGround[indexListGroundCurrent].lstPosObject.Length; i++)
        {
            // The integer Range excludes 10, so there are ten equal outcomes, 0 to 9.
            int randomId = Random.Range(0, 10);
            Transform posCurrent = lstGround[indexListGroundCurrent].lstPosObject[i];

            #region Logic load model
            // Under 100: 40 percent zombie, 10 spike, 50 collectible. Under 500: 30, 20, 50.
            // Beyond that: 20, 40, 40.
            if (Utils.DistancePlayer < 100)
            {
                if (randomId >= 0 && randomId <= 3)
                {
                    // The zombie category is drawn from 0 to 12.
                    ZombiesPlayerControl.instance.CreateNewZombiesPlayer(posCurrent.position, Random.Range(0, 13));
                }
                else if (randomId == 4)
                {
                    SpikeBomerControl.instance.CreateNewSpikeBomer(posCurrent.position);
                }
                else
                    if (randomId >= 5 && randomId <= 9)
                    {
                        ItemCollectControl.instance.CreateNewItemCollect(posCurrent.position);
                    }
                //-> distance =500
            }
            else
                if (Utils.DistancePlayer < 500)
            {
                if (randomId >= 0 && randomId <= 2)
                {
                    ZombiesPlayerControl.instance.CreateNewZombiesPlayer(posCurrent.position, Random.Range(0, 13));
                }
                else if (randomId >= 3 && randomId <= 4)
                {
                    SpikeBomerControl.instance.CreateNewSpikeBomer(posCurrent.position);
                }
                else
                    if (randomId >= 5 && randomId <= 9)
                    {
                        ItemCollectControl.instance.CreateNewItemCollect(posCurrent.position);
                    }

            }
            else
            {
                if (randomId >= 0 && randomId <= 1)
                {
                    ZombiesPlayerControl.instance.CreateNewZombiesPlayer(posCurrent.position, Random.Range(0, 13));
                }
                else if (randomId >= 2 && randomId <= 5)
                {
                    SpikeBomerControl.instance.CreateNewSpikeBomer(posCurrent.position);
                }
                else
                    if (randomId >= 6 && randomId <= 9)
                    {
                        ItemCollectControl.instance.CreateNewItemCollect(posCurrent.position);
                    }
            }
            #endregion
        }
    }
}
