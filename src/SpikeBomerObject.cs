/*
 * A spinning bomb hazard. Touching a runner hides the bomb, kills that runner unless the shield or
 * test mode is on, and adds 3 points either way. Leaving the DieCollider trigger hides it for
 * reuse.
 */
using UnityEngine;

public class SpikeBomerObject : MonoBehaviour {
	public Transform modelSpikeBomer;

	private float speedRotate = 100;
	public int indexMap = -1;

	void Start () {
		
	}
	void Update () {
		// Rotating around the bomb's own position on the up axis turns the model at 100 degrees
		// per second without moving the bomb.
		modelSpikeBomer.RotateAround(transform.position , Vector3.up, Time.deltaTime * speedRotate);
	}
	void OnCollisionEnter(Collision coll){
		if (coll.gameObject.tag == "Player") {
			Hide ();
			if (!PlayerControl.instance.isShield && !GamePlayManager.instance.isTest) {
				PlayerObject playerObj = coll.gameObject.GetComponent<PlayerObject> ();
				playerObj.Die ();
			}
			Utils.ScoreCurrent += 3;
			UI_GamePlay.instance.panelGameMain.UpdateScore ();
			EffectController.instance.PlayEffect (EffectCategory.BoomExplosion, transform.position,1);
			SoundControl.instance.PlaySoundFX (CATEGORYSOUND.FX_BombExplosion);
		}
	}

	void OnTriggerExit(Collider coll){
		if (coll.gameObject.tag == "DieCollider") {
			Hide ();
		}
	}
	public void InitCreate(Vector3 pos){
		transform.position = pos;
		this.gameObject.SetActive (true);
	}
	private void Hide(){
		this.gameObject.SetActive (false);
	}
	public bool ActionObj(){
		return this.gameObject.activeSelf;
	}
}
