/*
 * A single pooled runner. InitPlayer chooses the visible model in lstPlayerModel and takes that
 * model's Animator, so it must run before Update or FixedUpdate use myAnimator. statePlayer
 * selects the velocity that FixedUpdate applies. Jump, the 0.8 s end-of-jump timer, ground contact
 * and JumpToGround move the runner between running, jumping and falling, and Die ends it. While
 * PlayerControl.isWings is set, gravity is off and the runner glides toward height 10.
 */
using UnityEngine;
using System.Collections;

public class PlayerObject : MonoBehaviour {

	public GameObject[] lstPlayerModel;

	public int CategoryPlayer;

	private Animator myAnimator;

	public Rigidbody myRigibody;
	public Transform posCamera;
//	3 die ; 6: dang nhay xuong ; 2 : run ; 4 , 5 : nhay
	public int statePlayer = 0;
	/// <summary>
	/// Counts jumps since the last ground contact; only the first two have any effect.
	/// </summary>
	private int numJump;
	private Vector3 myVelocity;
	private IEnumerator watingJumpToGround;

	public GameObject wingModel;
	private float yFlyWings = 0;

	public GameObject shieldModel;
	void Start () {
		numJump = 0;	
	}
	/// <summary>
	/// Shows only the chosen model and starts the runner falling, so it switches to RUN when it
	/// touches ground.
	/// </summary>
	public void InitPlayer(int category){
		this.CategoryPlayer = category;
		lstPlayerModel [category].SetActive (true);
		for (int i = 0; i < lstPlayerModel.Length; i++) {
			if (category == i) {
				lstPlayerModel [category].SetActive (true);
			} else {
				lstPlayerModel[i].SetActive (false);
			}
		}
		myAnimator = lstPlayerModel [category].GetComponent<Animator> ();
		numJump = 0;
		statePlayer = (int)Constraints.STATE_PLAYER.JUMP_TO_GROUND;
		myAnimator.SetInteger (Constraints.STATE_ANIM, 6);
	}
	private void Running(){
		if (myAnimator != null) {
			myAnimator.SetInteger (Constraints.STATE_ANIM, 2);
		}
		statePlayer = (int)Constraints.STATE_PLAYER.RUN;
	}

	void Update(){
		// A runner that falls behind posEndCreate on x dies, and one above height 5 is forced to
		// fall.
		if (transform.position.x < PlayerControl.instance.posEndCreate.position.x && statePlayer != (int)Constraints.STATE_PLAYER.DIE) {
			Die ();
		}
		if (transform.position.y > 5 && statePlayer != (int)Constraints.STATE_PLAYER.DIE) {
			statePlayer = (int)Constraints.STATE_PLAYER.JUMP_TO_GROUND;
			myAnimator.SetInteger (Constraints.STATE_ANIM, 7);
		}

		if (PlayerControl.instance.isWings) {
			if (!wingModel.activeSelf) {
				wingModel.SetActive (true);
			}
		} else {
			if (wingModel.activeSelf) {
				wingModel.SetActive (false);
			}
		}
	}

	void FixedUpdate(){
		if (PlayerControl.instance.isWings) {
			myRigibody.useGravity = false;
			numJump = 0;
			// Inside FixedUpdate, Time.deltaTime is the fixed step, so with a 0.02 s step and
			// SpeedRun of 10 the horizontal velocity is 0.2.
			myVelocity.Set (Time.deltaTime * PlayerControl.instance.SpeedRun, myVelocity.y, 0);
			myRigibody.velocity = myVelocity;
			if (yFlyWings == 0) {
				yFlyWings = PlayerControl.instance.posTopCamera.position.y;
			}
			Vector3 vec3Fly = new Vector3(transform.position.x,10,transform.position.z);
			// Each step moves a Time.deltaTime fraction of the way toward height 10: from y 0 with
			// a 0.02 s step, the runner reaches 0.2, then 0.396.
			transform.position = Vector3.Lerp (transform.position, vec3Fly, Time.deltaTime);
			myRigibody.rotation = Quaternion.Euler (0, 0, -45);
			myAnimator.SetInteger (Constraints.STATE_ANIM, 0);
		} else {
			// RUN sets the horizontal speed, the jump and fall states set only the vertical speed,
			// and other states such as DIE leave the velocity unchanged.
			switch (statePlayer) {
			case (int)Constraints.STATE_PLAYER.RUN:
				myVelocity.Set (Time.deltaTime * PlayerControl.instance.SpeedRun, myVelocity.y, 0);
				myRigibody.velocity = myVelocity;
				break;
			case (int)Constraints.STATE_PLAYER.JUMP_UP:
				myVelocity.Set (myVelocity.x, Time.deltaTime * PlayerControl.instance.SpeedJump, 0);
				myRigibody.velocity = myVelocity;
				break;
			case (int)Constraints.STATE_PLAYER.JUMP_FOWARD:
				myVelocity.Set (myVelocity.x, Time.deltaTime * PlayerControl.instance.SpeedJump, 0);
				myRigibody.velocity = myVelocity;
				break;
			case (int)Constraints.STATE_PLAYER.JUMP_TO_GROUND:
				myVelocity.Set (myVelocity.x, -Time.deltaTime * PlayerControl.instance.SpeedJump, 0);
				myRigibody.velocity = myVelocity;
				myAnimator.SetInteger (Constraints.STATE_ANIM, 7);
				break;
			default:
				break;
			}
			myRigibody.rotation = Quaternion.Euler(0,0,0);
			myRigibody.useGravity = true;
			yFlyWings = 0;
		}
	}
	public void Jump(){
		if (statePlayer == (int)Constraints.STATE_PLAYER.DIE || PlayerControl.instance.isWings) {
			return;
		}
		numJump++;
		// A third press while airborne only increments numJump, which resets on landing.
		if (numJump <= 2) {
			if (numJump == 1) {
				statePlayer = (int)Constraints.STATE_PLAYER.JUMP_UP;
				myAnimator.SetInteger (Constraints.STATE_ANIM, 4);
				SoundControl.instance.PlaySoundFX (CATEGORYSOUND.FX_Jump);
			} else {
				myAnimator.SetInteger (Constraints.STATE_ANIM, 5);
				statePlayer = (int)Constraints.STATE_PLAYER.JUMP_FOWARD;
				SoundControl.instance.PlaySoundFX (CATEGORYSOUND.FX_DoubleJump);
			}
			// Each jump restarts the 0.8 s timer, so the descent begins 0.8 s after the latest
			// jump. The timer starts only while the runner is active, because Unity will not run
			// coroutines on inactive objects.
			if (watingJumpToGround != null) {
				StopCoroutine (watingJumpToGround);
			}
			watingJumpToGround = watingEndJump ();
			if (this.gameObject.activeSelf) {
				StartCoroutine (watingJumpToGround);
			}
			EffectController.instance.PlayEffect (EffectCategory.Player_Jumps, transform.position,2);
		}
	}
	void OnCollisionEnter(Collision coll){
		if (Utils.gameRun) {
			// Landing is ignored while flying, so numJump and the state reset only after wings end
			// and the runner touches ground.
			if (statePlayer != (int)Constraints.STATE_PLAYER.DIE && !PlayerControl.instance.isWings) {
				if (coll.collider.tag == "Ground") {
					Running ();
					numJump = 0;
					SoundControl.instance.PlaySoundFX (CATEGORYSOUND.FX_ColliderGround);
				}
			}	
		}
	}

	public void JumpToGround(){
		if (statePlayer == (int)Constraints.STATE_PLAYER.DIE) {
			return;
		}
		statePlayer = (int)Constraints.STATE_PLAYER.JUMP_TO_GROUND;
	}
	public void Die(){
		statePlayer = (int)Constraints.STATE_PLAYER.DIE;
		if (myAnimator != null) {
			myAnimator.SetInteger (Constraints.STATE_ANIM, 3);
		}
		// Deactivated before CheckEndGame so this runner no longer counts as alive.
		this.gameObject.SetActive (false);
		PlayerControl.instance.CheckEndGame ();
		EffectController.instance.PlayEffect (EffectCategory.Player_Die, transform.position + Vector3.up,2);
		SoundControl.instance.PlaySoundFX (CATEGORYSOUND.FX_PlayerDie);
	}

	IEnumerator watingEndJump(){
		yield return new WaitForSeconds (0.8f);
		if (statePlayer != (int)Constraints.STATE_PLAYER.DIE) {
			statePlayer = (int)Constraints.STATE_PLAYER.JUMP_TO_GROUND;
		}
	}
	public void ActionShield(bool value){
		shieldModel.SetActive (value);
	}
	public bool GetActionPlayer(){
		return this.gameObject.activeSelf;
	}
	public void ActionPlayer(bool value){
		this.gameObject.SetActive (value);
	}
}
