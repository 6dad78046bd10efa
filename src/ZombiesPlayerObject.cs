/*
 * A zombie pickup that becomes a new runner. Touching a runner hides it, asks PlayerControl for a
 * runner of the same category and adds 3 points. Leaving the DieCollider trigger hides it for
 * reuse.
 */
using UnityEngine;

public class ZombiesPlayerObject : MonoBehaviour {
	public GameObject[] lstModel;
	public int categoryZombies;
	void Start () {
		
	}
	public void InitCreate(Vector3 pos , int category){
		lstModel [category].SetActive (false);
		categoryZombies = category;
		transform.position = pos;
		lstModel [category].SetActive (true);
		this.gameObject.SetActive (true);

	}
	public void Hide(){
		for (int i = 0; i < lstModel.Length; i++) {
			lstModel [categoryZombies].SetActive (false);
		}
		this.gameObject.SetActive (false);
	}
	void OnCollisionEnter(Collision coll){
		if (coll.gameObject.tag == "Player") {
			Hide ();
			// If PlayerControl has no free runner, nothing spawns, but the score is still added.
			PlayerControl.instance.CreateNewPlayer (categoryZombies);
			Utils.ScoreCurrent += 3;
			UI_GamePlay.instance.panelGameMain.UpdateScore ();
			EffectController.instance.PlayEffect (EffectCategory.PlayerZombieCollection, transform.position + Vector3.up,2);
			SoundControl.instance.PlaySoundFX (CATEGORYSOUND.FX_CollectZombie);
		}
	}
	void OnTriggerExit(Collider coll){
		if (coll.gameObject.tag == "DieCollider") {
			Hide ();
		}
	}
	public bool ActionObj(){
		return this.gameObject.activeSelf;
	}
}
