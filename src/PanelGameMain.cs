/*
 * The in-game HUD: it shows food counts and the running score from the static Utils fields, and it
 * opens the pause panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class PanelGameMain : MonoBehaviour {
	public Text txtCheese ;
	public Text txtApple ;
	public Text txtBread ;
	public Text txtHighScore ;
	void Start () {
		
	}
	public void ButtonPause(){
		UI_GamePlay.instance.panelPauseGame.Show ();
		SoundControl.instance.PlaySoundFX (CATEGORYSOUND.FX_ButtonClick);
		SoundControl.instance.PauseMusic (1);
	}
	public void UpdateScore(){
		// An int plus a float gives a float, so 12 + 37.5 shows "Score: 49.5".
		txtHighScore.text = "Score: " +( Utils.ScoreCurrent + Utils.DistancePlayer);
	}
	public void SetValueFood(){
		txtCheese.text = "x" + Utils.NumChesse;
		txtApple.text = "x" + Utils.NumApple;
		txtBread.text = "x" + Utils.NumBread;
	}
}
