/*
 * Drives the group of runners. Each PlayerObject in lstPlayerLink is a pooled runner, activated by
 * CreateNewPlayer and deactivated when it dies. Update raises the shared run speed, turns a press
 * into staggered jumps and a release into a staggered descent, and re-sorts the list so the camera
 * follows the foremost runner still alive. Shield and wings are global flags with 15-second
 * timers, and PlayerObject reads them every frame. CheckEndGame ends the game once no runner is
 * active.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PlayerControl : MonoBehaviour {
	public static PlayerControl instance;

	public CameraGamePlay cameraGamePlayer;

	public List<PlayerObject> lstPlayerLink = new List<PlayerObject>();

	public Transform posBeginCreate;
	public Transform posEndCreate;
	public Transform posTopCamera;
	public float SpeedJump = 250;
	public float SpeedRun = 10;
	private Vector3 vec3Move = Vector3.zero;
	public bool isShield = false;
	public bool isWings = false;

	private IEnumerator enumeratorEndShield;
	private IEnumerator enumeratorEndWings;

	void Awake(){
		instance = this;
	}
	void OnEnable(){
		EventControl.StartRunning += StartRunning;
	}
	void OnDisable(){
		EventControl.StartRunning -= StartRunning;
	}
	void StartRunning(){
		// One runner is spawned for each saved pet. If the pool runs out, the remaining pets are
		// skipped.
		List<ItemPetGroundDTO> lstPetCurrent = DataGame.getInventoryPet ();
		for (int i = 0; i < lstPetCurrent.Count; i++) {
			CreateNewPlayer (lstPetCurrent[i].id);
		}
	}
	void Update () {
		// Run speed rises by one unit per second of scaled time, so 10 becomes 40 after 30 s.
		SpeedRun += Time.deltaTime;
		if (Input.GetMouseButtonDown (0)) {
			JumpPlayerLink ();
		}
		if (Input.GetMouseButtonUp (0)) {
			JumpPlayerToGround ();
		}
		if (Input.GetKeyDown (KeyCode.S)) {
			CreateNewPlayer (0);
		}
		ReloadCameraSelect ();
	}

	public void CreateNewPlayer(int category){
		// Takes the first inactive pooled runner. The position is computed before activation, so
		// the new runner is not chosen as its own anchor. If no runner is free, nothing is
		// created.
		PlayerObject obj = null;
		for (int i = 0; i < lstPlayerLink.Count; i++) {
			if (!lstPlayerLink[i].GetActionPlayer()) {
				obj = lstPlayerLink [i];
				obj.InitPlayer (category);
				obj.transform.position = getPosCreateNewPlayer ();
				obj.ActionPlayer (true);
				break;
			}
		}
	}
	public void JumpPlayerLink (){
		StartCoroutine (watingJump ());
	}

	public void JumpPlayerToGround () {
		StartCoroutine (watingJumpToGround ());
	}
	IEnumerator watingJumpToGround () {
		// Runners act 0.1 s apart in list order, giving a staggered ripple along the line.
		// A copy of that order, because Update sorts the list again every frame.
		List<PlayerObject> lstPlayer = new List<PlayerObject> (lstPlayerLink);
		for (int i = 0; i < lstPlayer.Count; i++) {
			lstPlayer[i].JumpToGround();
			yield return new WaitForSeconds (0.1f);
		}
	}
	IEnumerator watingJump () {
		yield return new WaitForEndOfFrame ();
		// A copy of that order, because Update sorts the list again every frame.
		List<PlayerObject> lstPlayer = new List<PlayerObject> (lstPlayerLink);
		for (int i = 0; i < lstPlayer.Count; i++) {
			yield return new WaitForSeconds (0.1f);
			if (lstPlayer [i].gameObject.activeSelf) {
				lstPlayer[i].Jump ();
			}
		}
	}

	private Vector3 getPosCreateNewPlayer () {
		Vector3 posPlayerCreate = Vector3.zero;
		if (lstPlayerLink.Count <= 0) {
			posPlayerCreate = (posBeginCreate.position - posEndCreate.position) / 2;
		} else {
			// After the sort in ReloadCameraSelect, the first active entry is the foremost live
			// runner. If none is active, index 0 is used.
			int indexPlayerLive =0;
			for (int i = 0; i < lstPlayerLink.Count; i++) {
				if (lstPlayerLink [i].GetActionPlayer ()) {
					indexPlayerLive = i;
					break;
				}
			}
				
			// The newcomer lands 0.5 to 1 unit behind or ahead of that runner, with each side
			// equally likely.
			int random = Random.Range (0, 2);
			if (random == 0) {
				posPlayerCreate = lstPlayerLink [indexPlayerLive].transform.position - new Vector3 (Random.Range (0.5f, 1f), 0, 0);
			} else {
				posPlayerCreate = lstPlayerLink [indexPlayerLive].transform.position + new Vector3 (Random.Range (0.5f, 1f), 0, 0);
			}
		}
		return posPlayerCreate;
	}
	private void ReloadCameraSelect () {
		// Sorts by descending x, so index 0 is the runner furthest ahead; RocketControl relies on
		// this order.
		lstPlayerLink.Sort ((PlayerObject obj1, PlayerObject obj2) => {
			return obj2.transform.position.x.CompareTo (obj1.transform.position.x);
		});
		for (int i = 0; i < lstPlayerLink.Count; i++) {
			if (lstPlayerLink [i].statePlayer != (int)Constraints.STATE_PLAYER.DIE) {
				cameraGamePlayer.SetPlayerMove (lstPlayerLink [i].posCamera);
				break;
			}
		}
	}
	public bool CheckEndGame(){
		int numPlayerLive = 0;
		for (int i = 0;  i < lstPlayerLink.Count; i++) {
			if (lstPlayerLink [i].GetActionPlayer ()) {
				numPlayerLive++;
			}
		}
		// Die deactivates its runner before calling here, so the dying runner is already left out
		// of the count.
		if (numPlayerLive == 0) {
			GamePlayManager.instance.EndGame ();
			return true;
		} return false;
	}
	public void ActionShield(){
		isShield = true;
		for (int i = 0; i < lstPlayerLink.Count; i++) {
			lstPlayerLink[i].ActionShield (true);
		}
		// Restarting the timer makes the shield last 15 s from the latest pickup: picked at 0 s
		// and again at 10 s, it ends at 25 s.
		if (enumeratorEndShield != null) {
			StopCoroutine (enumeratorEndShield);
		}
		enumeratorEndShield = watingEndShield ();
		StartCoroutine (enumeratorEndShield);
	}
	IEnumerator watingEndShield(){
		yield return new WaitForSeconds (15f);
		isShield = false;
		for (int i = 0; i < lstPlayerLink.Count; i++) {
			lstPlayerLink [i].ActionShield (false);
		}
	}
	public void ActionWings(){
		// Only the flag is set here; each PlayerObject shows its wings and switches to flight by
		// polling isWings.
		isWings = true;		
		if (enumeratorEndWings != null) {
			StopCoroutine (enumeratorEndWings);
		}
		enumeratorEndWings = watingEndWings ();
		StartCoroutine (enumeratorEndWings);
	}
	IEnumerator watingEndWings(){
		yield return new WaitForSeconds (15f);
		isWings = false;
		EffectController.instance.HideEffectAll (EffectCategory.Player_Wings);
	}

}
