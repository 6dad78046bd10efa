/*
 * A message panel with one OK button. ShowPanelOk activates it, sets the text and colour and
 * stores a callback. ButtonOK runs that callback, if there is one, and then starts the closing
 * animation; EventEnd finally deactivates the object.
 */
using UnityEngine;
using UnityEngine.UI;

public class PanelConfigOk : MonoBehaviour {

	public Text txtInfo;
	public Animator mAnimator;
	private ButtonOK delegateButtonOk;
	void Start () {
		
	}
	public void ShowPanelOk(ButtonOK actionButton , string content , Color color){
		this.gameObject.SetActive (true);
		delegateButtonOk = actionButton;
		txtInfo.text = content;
		txtInfo.color = color;
		SoundControl.instance.PlaySoundFX (CATEGORYSOUND.FX_SoundLoadPanel);
	}
	public void ButtonOK(){
		if (delegateButtonOk != null) {
			delegateButtonOk ();
		}
		Hide ();
		SoundControl.instance.PlaySoundFX (CATEGORYSOUND.FX_ButtonClick);
	}
	private void Hide(){
		mAnimator.SetBool (Constraints.STATE_ANIM, false);
	}
	public void EventEnd(){
		this.gameObject.SetActive (false);
	}

}
