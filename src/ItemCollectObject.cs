/*
 * A pooled pickup that spins its current model, rerolls its kind each time it is placed, and on
 * touching a runner awards food, score or a timed power. CreateNewItem chooses the kind and shows
 * the matching entry of lstModel, so category always indexes that array. A collision, or leaving
 * the DieCollider trigger, hides the item so the spawner can reuse it. Food pickups also raise a
 * saved per-kind inventory count through DataGame.
 */
using UnityEngine;

public class ItemCollectObject : MonoBehaviour {

	public int category;
	public Rigidbody rigibody;
	public GameObject[] lstModel;

	private float speedRotate = 50;
	public int indexMap = -1;

	void Update(){
		if (this.gameObject.activeSelf) {
			lstModel [category].transform.Rotate (Vector3.up * Time.deltaTime * speedRotate);
		}
	}

	/// <summary>
	/// Velocities are zeroed so a reused item starts still. The old model is hidden before category
	/// changes, because after the change only the new index is known.
	/// </summary>
	public void CreateNewItem(Vector3 posCreate){
		rigibody.velocity = Vector3.zero;
		rigibody.angularVelocity = Vector3.zero;
		lstModel [category].SetActive (false);
		category = getRandomItem ();
		transform.position = posCreate;
		lstModel [category].SetActive (true);
		this.gameObject.SetActive (true);

	}
	public void Hide(){
		for (int i = 0; i < lstModel.Length; i++) {
			lstModel [category].SetActive (false);
		}
		this.gameObject.SetActive (false);
	}
	void OnCollisionEnter(Collision coll){
		if (coll.gameObject.tag == "Player") {
			// Hide runs first, but transform.position can still be read on the inactive object, so
			// the pickup effect appears where the item was.
			Hide ();
			switch (category) {
			case 0:
				Utils.NumApple++;
				DataGame.setI ("Keyinventorycollectitem" + 0, DataGame.getI ("Keyinventorycollectitem" + 0)+1);
				Utils.ScoreCurrent += 2;
				EffectController.instance.PlayEffect (EffectCategory.PickupItem,transform.position,2);
				SoundControl.instance.PlaySoundFX (CATEGORYSOUND.FX_CollectApple);
				break;
			case 1:
				Utils.NumBread++;
				DataGame.setI ("Keyinventorycollectitem" + 1, DataGame.getI ("Keyinventorycollectitem" +1)+1);
				Utils.ScoreCurrent += 2;
				EffectController.instance.PlayEffect (EffectCategory.PickupItem,transform.position,2);
				SoundControl.instance.PlaySoundFX (CATEGORYSOUND.FX_CollectBread);
			break;
			case 2:
				Utils.NumChesse++;
				DataGame.setI ("Keyinventorycollectitem" + 2, DataGame.getI ("Keyinventorycollectitem" +2)+1);
				Utils.ScoreCurrent += 2;
				EffectController.instance.PlayEffect (EffectCategory.PickupItem,transform.position,2);
				SoundControl.instance.PlaySoundFX (CATEGORYSOUND.FX_CollectCheese);
			break;
			case 3:
				PlayerControl.instance.ActionShield ();
				Utils.ScoreCurrent += 3;
				SoundControl.instance.PlaySoundFX (CATEGORYSOUND.FX_CollectShield);
			break;
			case 4:
				PlayerControl.instance.ActionWings ();
				Utils.ScoreCurrent += 3;
				SoundControl.instance.PlaySoundFX (CATEGORYSOUND.FX_CollectWings);
			break;
			default:
				break;
			}
			// Both HUD refreshes run for every kind, including shield and wings, which change only
			// the score.
			UI_GamePlay.instance.panelGameMain.SetValueFood ();
			UI_GamePlay.instance.panelGameMain.UpdateScore ();
		}
	}
	void OnTriggerExit(Collider coll){
		if (coll.gameObject.tag == "DieCollider") {
			Hide ();
		}
	}
	private int getRandomItem(){
		// With ints, Random.Range excludes 12 and gives 0 to 11: three values each for kinds 0, 1
		// and 2, two for 3 and one for 4. For example, 10 returns 3, so a shield comes up 2 times
		// in 12 and wings 1 time in 12.
		int numRandom = Random.Range (0, 12);
		if (numRandom >= 0 && numRandom <=2) {
			return 0;
		} else if (numRandom >= 3 && numRandom <= 5) {
			return 1;
		} else if (numRandom >= 6 && numRandom <= 8) {
			return 2;
		} else if (numRandom >= 9 && numRandom <= 10) {
			return 3;
		} else if (numRandom == 11) {
			return 4;
		} else {
			return 0;
		}
	}
	public bool ActionObj(){
		return this.gameObject.activeSelf;
	}
}
