/*
 * A rocket hazard that flies left and spins until it hits a runner or the DieCollider. A hit kills
 * the runner unless the shield or test mode is on, and the rocket hides either way.
 */
using UnityEngine;

public class RocketObject : MonoBehaviour {

	public void ActionShow(Vector3 pos){
		transform.position = pos;
		this.gameObject.SetActive (true);
		SoundControl.instance.PlaySoundFX (CATEGORYSOUND.FX_RocketFly);
	}
	private void Hide(){
		this.gameObject.SetActive (false);
	}
	void Update(){
		transform.Translate (Vector3.left * RocketControl.instance.speedMove * Time.deltaTime);
		// Spinning around its own left axis leaves that axis unchanged, so the self-space
		// Translate keeps a steady heading.
		transform.Rotate(Vector3.left * RocketControl.instance.speedMove * Time.deltaTime);

	}
	void OnTriggerEnter(Collider coll){
		if (coll.gameObject.tag == "Player") {
			if (!PlayerControl.instance.isShield && !GamePlayManager.instance.isTest) {
				PlayerObject playerObj = coll.gameObject.GetComponent<PlayerObject> ();
				playerObj.Die ();
			}
			Hide ();
			SoundControl.instance.PlaySoundFX (CATEGORYSOUND.FX_RocketExlosion);
		} 
		if (coll.gameObject.tag == "DieCollider") {
			Hide ();
		}
	}
}
