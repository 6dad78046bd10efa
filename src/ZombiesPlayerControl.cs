/*
 * A pool of zombie pickups: CreateNewZombiesPlayer activates the first inactive one with the given
 * position and model category, and does nothing if all are in use.
 */
using UnityEngine;
using System.Collections.Generic;

public class ZombiesPlayerControl : MonoBehaviour {

	public static ZombiesPlayerControl instance;

	public List<ZombiesPlayerObject> lstZombiesPlayer = new List<ZombiesPlayerObject>();
	void Awake(){
		instance = this;
	}
	void Start () {
	
	}
	public void CreateNewZombiesPlayer(Vector3 posCreate ,int category){
		for (int i = 0; i < lstZombiesPlayer.Count; i++) {
			ZombiesPlayerObject itemObj = lstZombiesPlayer [i];
			if (!itemObj.ActionObj ()) {
				itemObj.InitCreate (posCreate,category);
				break;
			}
		}
	}

}
