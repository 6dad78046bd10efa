/*
 * Shows an animated confirmation dialog and stores the Yes action. Either button starts the
 * closing animation. Only EventEnd actually hides the dialog and disables the shared raycaster.
 */
using UnityEngine;
using UnityEngine.UI;
public class PanelConfigYesNo : MonoBehaviour
{
	public LoadingControl loadingControl;
	public Text txtInfo;
	public Animator mAnimator;
	private System.Action delegateButtonYes;
	public void ShowPanelYesNo( System.Action actionButtonYes , string content )
	{
		gameObject.SetActive(true);
		mAnimator.SetBool(Constraints.STATE_ANIM,true);
		delegateButtonYes = actionButtonYes;
		txtInfo.text =content;
		SoundControl.instance.PlaySoundFX(CATEGORYSOUND.FX_SoundLoadPanel);
	}
	public void ButtonYes ()
	{
		// A null action is allowed; Yes then behaves like No.
		if( delegateButtonYes != null )
		{
			delegateButtonYes();
		}
		ButtonNo();
		SoundControl.instance.PlaySoundFX(CATEGORYSOUND.FX_ButtonClick);
	}
	public void ButtonNo ()
	{
		mAnimator.SetBool(Constraints.STATE_ANIM,false);
		SoundControl.instance.PlaySoundFX(CATEGORYSOUND.FX_ButtonClick);
		SoundControl.instance.PlaySoundFX(CATEGORYSOUND.FX_SoundLoadPanel);
	}
	/// <summary>
	/// ButtonNo only clears the animator flag, so the dialog stays active until this runs.
	/// </summary>
	public void EventEnd ()
	{
		loadingControl.graphicRaycaster.enabled = false;
		gameObject.SetActive(false);
	}
}
