/*
 * A settings panel whose two sliders write the sound and music levels to DataGame as they change.
 * Start and Show both load the saved values back onto the sliders. ButtonOk only starts the
 * closing animation, and EveneEndAnim deactivates the panel afterwards.
 */
using UnityEngine;
using UnityEngine.UI;

public class PanelOption : MonoBehaviour {

	public Slider sliderSound;
	public Slider sliderMusic;
	public Animator myAnimator;
	void Start () {
		LoadSoundMusic ();
	}
	public void Show(){
		this.gameObject.SetActive (true);
		myAnimator.SetBool (Constraints.STATE_ANIM, true);
		LoadSoundMusic ();
	}

	public void EveneEndAnim(){
		this.gameObject.SetActive (false);
	}
	public void ButtonOk(){
		myAnimator.SetBool (Constraints.STATE_ANIM, false);
		SoundControl.instance.PlaySoundFX (CATEGORYSOUND.FX_ButtonClick);
	}
	public void ChangeValueSound(){
		DataGame.setF ("DATA_SOUND", sliderSound.value);
	}
	public void ChangeValueMusic(){
		DataGame.setF ("DATA_MUSIC", sliderMusic.value);
	}
	private void LoadSoundMusic(){
		sliderMusic.value = DataGame.getF ("DATA_MUSIC");
		sliderSound.value = DataGame.getF ("DATA_SOUND");
	}
}
