/*
 * The pause panel. Show freezes the game by setting Time.timeScale to 0. Time resumes through
 * EndEventAnim after the closing animation, or directly in ButtonReload and ButtonMenu before a
 * scene load.
 */
using UnityEngine;
using UnityEngine.UI;

public class PanelPause : MonoBehaviour {

	public Animator myAnimator;
	public Slider sliderMusic;
	public Slider sliderSound;
	void Start () {
		
	}
	public void Show(){
		this.gameObject.SetActive (true);
		myAnimator.SetBool (Constraints.STATE_ANIM, true);
		// With timeScale at 0, FixedUpdate stops and scaled deltaTime is 0, so runner movement and
		// the SpeedRun growth in PlayerControl halt.
		Time.timeScale = 0;
		SoundControl.instance.PlaySoundFX (CATEGORYSOUND.FX_SoundLoadPanel);
		LoadSoundMusic ();
	}
	public void Hide(){
		myAnimator.SetBool (Constraints.STATE_ANIM, false);
	}
	public void EndEventAnim(){
		this.gameObject.SetActive (false);
		Time.timeScale = 1;
	}

	public void ButtonReload (){
		// Time.timeScale is global and survives scene loads, so it is reset here; without this the
		// reloaded scene would start frozen.
		Time.timeScale = 1;
		LoadingControl.instance.RunSceneAndLoading (Constraints.SCENE_GAMEPLAY);
		SoundControl.instance.PlaySoundFX (CATEGORYSOUND.FX_ButtonClick);
	}
	public void ButtonResume(){
		Hide ();
		SoundControl.instance.PlaySoundFX (CATEGORYSOUND.FX_ButtonClick);
		SoundControl.instance.ResumeMusic (1);
		SoundControl.instance.PlaySoundFX (CATEGORYSOUND.FX_SoundLoadPanel);
	}
	public void ButtonMenu(){
		Time.timeScale = 1;
		LoadingControl.instance.RunSceneAndLoading (Constraints.SCENE_HOME);
		SoundControl.instance.PlaySoundFX (CATEGORYSOUND.FX_ButtonClick);
	}
	/// <summary>
	/// Saves the slider values, then LoadSoundMusic shows the saved values on both sliders.
	/// </summary>
	public void SetSoundMusic(){
		DataGame.setF ("DATA_SOUND", sliderSound.value);
		DataGame.setF ("DATA_MUSIC", sliderMusic.value);
		LoadSoundMusic ();
	}
	private void LoadSoundMusic(){
		sliderMusic.value = DataGame.getF ("DATA_MUSIC");
		sliderSound.value = DataGame.getF ("DATA_SOUND");
	}
}
