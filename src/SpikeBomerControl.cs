/*
 * A pool of spike bombs: CreateNewSpikeBomer places and activates the first inactive one, and does
 * nothing when all are in use.
 */
using UnityEngine;
using System.Collections.Generic;

public class SpikeBomerControl : MonoBehaviour {
	public static SpikeBomerControl instance;

	public List<SpikeBomerObject> lstPool = new List<SpikeBomerObject>();

	void Awake(){
		instance = this;
	}
	public void CreateNewSpikeBomer(Vector3 posCreate){
		for (int i = 0; i < lstPool.Count; i++) {
			SpikeBomerObject itemObj = lstPool [i];
			if (!itemObj.ActionObj ()) {
				itemObj.InitCreate (posCreate);
				break;
			}
		}
	}
}
