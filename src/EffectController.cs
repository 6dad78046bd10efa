using UnityEngine;
using System.Collections.Generic;

public enum EffectCategory {
	Player_Jumps,
	Player_Die,
	PickupItem,
	BoomExplosion,
	PlayerZombieCollection,
	Player_LevelUp,
	Player_Wings
}

/// <summary>
/// Shows a copy of a category's effect for a while; HideEffectAll hides the copies still shown.
/// </summary>
public class EffectController : MonoBehaviour {
	public static EffectController instance;

	// One template per EffectCategory member, in the enum's order.
	public GameObject[] lstEffect;
	private List<KeyValuePair<EffectCategory, GameObject>> lstShow = new List<KeyValuePair<EffectCategory, GameObject>> ();

	void Awake(){
		instance = this;
	}
	public void PlayEffect(EffectCategory category, Vector3 pos, float timeShow){
		lstShow.RemoveAll (show => show.Value == null);
		GameObject obj = Instantiate (lstEffect [(int)category], pos, Quaternion.identity) as GameObject;
		obj.SetActive (true);
		lstShow.Add (new KeyValuePair<EffectCategory, GameObject> (category, obj));
		Destroy (obj, timeShow);
	}
	public void HideEffectAll(EffectCategory category){
		foreach (KeyValuePair<EffectCategory, GameObject> show in lstShow) {
			if (show.Key == category && show.Value != null) {
				show.Value.SetActive (false);
			}
		}
	}
}
