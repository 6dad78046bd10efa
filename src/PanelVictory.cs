/*
 * A victory panel that opens and closes through the animator flag and deactivates in EndEventAnim.
 * Its buttons have no effect.
 */
using UnityEngine;

public class PanelVictory : MonoBehaviour {
	
	public Animator myAnimator;
	void Start () {
		
	}
	public void Show(){
		this.gameObject.SetActive (true);
		myAnimator.SetBool (Constraints.STATE_ANIM, true);
	}
	public void Hide(){
		myAnimator.SetBool (Constraints.STATE_ANIM, false);
	}
	public void EndEventAnim(){
		this.gameObject.SetActive (false);
	}

	public void ButtonReload(){
		
	}
	public void ButtonShare(){

	}
	public void ButtonMenu(){

	}

}
