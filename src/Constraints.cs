using UnityEngine;

/// <summary>
/// Names shared by the scripts: animator parameters, scenes and the runner's states.
/// </summary>
public class Constraints {
	public const string STATE_ANIM = "State";
	public const string ANIM_SPEED_IDLE = "SpeedIdle";
	public const string ANIM_SPEED_MOVE = "SpeedMove";

	public const string SCENE_HOME = "Home";
	public const string SCENE_GAMEPLAY = "GamePlay";

	public enum STATE_PLAYER {
		RUN = 2,
		DIE = 3,
		JUMP_UP = 4,
		JUMP_FOWARD = 5,
		JUMP_TO_GROUND = 6
	}
}
