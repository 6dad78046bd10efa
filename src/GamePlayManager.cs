/*
 * Sets up a run on scene start: raises gameRun and fires EventControl.StartRunning, loads the
 * stored food counts into Utils, zeroes score and distance, and refreshes the food display.
 * EndGame clears gameRun, which stops CameraGamePlay from following, and shows the game-over panel
 * two seconds later through a coroutine.
 */
using UnityEngine;
using System.Collections;

public class GamePlayManager : MonoBehaviour
{
    public static GamePlayManager instance;
    public bool isTest;

    float timeCurrent;
    float timeMax = 0.5f;
    void Awake()
    {
        instance = this;
    }

    // Use this for initialization
    void Start()
    {
        RuningGame();
        Utils.gamePause = false;

        // Stored keys map as 2 to NumChesse, 0 to NumApple and 1 to NumBread.
        Utils.NumChesse = DataGame.getI("Keyinventorycollectitem" + 2);
        Utils.NumApple = DataGame.getI("Keyinventorycollectitem" + 0);
        Utils.NumBread = DataGame.getI("Keyinventorycollectitem" + 1);

        Utils.ScoreCurrent = 0;
        Utils.DistancePlayer = 0;
        UI_GamePlay.instance.panelGameMain.SetValueFood();
        if (AdmobControl.instance != null)
        {
            AdmobControl.instance.RequestInterstitial();
        }
        SoundControl.instance.PlayMusic(CATEGORYSOUND.MX_GamePlay, 1);
    }

    public void RuningGame()
    {

        Utils.gameRun = true;
        //Load game begin runing
        EventControl.StartRunning();
    }

    public void EndGame()
    {
        Utils.gameRun = false;
        Debug.Log("end game");
        StartCoroutine(watingShowGameOver());
    }


    IEnumerator watingShowGameOver()
    {
        yield return new WaitForSeconds(2.0f);
        UI_GamePlay.instance.panelGameOver.Show();
    }
}
