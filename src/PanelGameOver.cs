/*
 * The game-over panel. Show totals the run score, raises the saved high score if it was beaten,
 * reports the saved best to the game service, and sometimes shows an interstitial ad. The buttons
 * reload the gameplay scene or return home through LoadingControl. Hide and EndEventAnim close the
 * panel in two steps: first the animator, then deactivation.
 */
using UnityEngine;
using UnityEngine.UI;

public class PanelGameOver : MonoBehaviour {
	public Animator myAnimator;
	public Text txtScore;
	public Text txtHightScore;

	void Start () {
		
	}
	public void Show(){
		this.gameObject.SetActive (true);
		myAnimator.SetBool (Constraints.STATE_ANIM, true);
		// The cast drops the fraction of the distance, so 12 points and a distance of 37.9 give
		// 49.
		int  scoreCurrent = Utils.ScoreCurrent + (int)Utils.DistancePlayer;
		txtScore.text = "Score: " +scoreCurrent;
		if (scoreCurrent > DataGame.getI ("HIGHT_SCORE")) {
			DataGame.setI ("HIGHT_SCORE", scoreCurrent);
		}
		txtHightScore.text = "High Score: "+DataGame.getI("HIGHT_SCORE");
		Plugin.GameServiceController.instance.ReportScore( DataGame.getI("HIGHT_SCORE") ,string.Empty);
		// Range(0, 3) yields 0, 1 or 2, so the ad shows in roughly one game over out of three.
		if (Random.Range (0, 3) == 0) {
			AdmobControl.instance.showInterstitial ();
		}
		SoundControl.instance.PlaySoundFX (CATEGORYSOUND.FX_GameOver);
	}
	public void Hide(){
		myAnimator.SetBool (Constraints.STATE_ANIM, false);
	}
	public void EndEventAnim(){
		this.gameObject.SetActive (false);
	}

	public void ButtonReload(){
		LoadingControl.instance.RunSceneAndLoading (Constraints.SCENE_GAMEPLAY);
		SoundControl.instance.PlaySoundFX (CATEGORYSOUND.FX_ButtonClick);
	}
	public void ButtonShare(){
		SoundControl.instance.PlaySoundFX (CATEGORYSOUND.FX_ButtonClick);
	}
	public void ButtonMenu(){
		LoadingControl.instance.RunSceneAndLoading (Constraints.SCENE_HOME);
		SoundControl.instance.PlaySoundFX (CATEGORYSOUND.FX_ButtonClick);
	}
		
}
