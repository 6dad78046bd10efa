/*
 * Launches the single rocket 10 units ahead of and 1 unit above the foremost runner. It first
 * fires after twice timeStoneLava (60 s by default), then every timeStoneLava seconds.
 */
using UnityEngine;

public class RocketControl : MonoBehaviour {

	public static RocketControl instance;
	public RocketObject rocketObj;

	public float speedMove = 10;
	public float timeStoneLava = 30;
	private Vector3 vecDisTan = new Vector3 (10, 1, 0);

	void Awake(){
		instance = this;
	}
	void Start () {
		InvokeRepeating ("CreateNewStoneLava", timeStoneLava * 2, timeStoneLava);
	}

	public void CreateNewStoneLava(){
		// Count includes inactive pooled runners.
		if (PlayerControl.instance.lstPlayerLink.Count >= 2) {
			rocketObj.ActionShow (PlayerControl.instance.lstPlayerLink [0].transform.position + vecDisTan);
		}
	}
}
