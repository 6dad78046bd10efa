/*
 * Plays the game's audio through an array of AudioSources. Awake makes this object the shared
 * instance and keeps its root across scene loads. Effects play as one-shots on source 0 at the
 * saved sound volume, which is read on every call; music loops on a chosen source at the saved
 * music volume. ResumeMusic reads the music volume again, so a change made while paused takes
 * effect on resume.
 */
using UnityEngine;

public enum CATEGORYSOUND {
	FX_BombExplosion,
	FX_ButtonClick,
	FX_CollectApple,
	FX_CollectBread,
	FX_CollectCheese,
	FX_CollectShield,
	FX_CollectWings,
	FX_CollectZombie,
	FX_ColliderGround,
	FX_DoubleJump,
	FX_FoodToGround,
	FX_FoodToPlayer,
	FX_FoodToPlayerHPFull,
	FX_GameOver,
	FX_Jump,
	FX_PlayerDie,
	FX_RocketExlosion,
	FX_RocketFly,
	FX_SoundLoadPanel,
	FX_SoundNotifiComplete,
	FX_SoundNotifiUnComplete,
	MX_GameMenu,
	MX_GamePlay
}

/// <summary>
/// Singleton kept across scenes; channel 0 plays effects, the other channels play music.
/// </summary>
public class SoundControl : MonoBehaviour {
	public static SoundControl instance;

	public AudioSource[] lstAudioSource;
	// One clip per CATEGORYSOUND member, in the enum's order.
	public AudioClip[] lstAudioClip;

	void Awake(){
		instance = this;
		DontDestroyOnLoad (gameObject);
	}
	public void PlaySoundFX(CATEGORYSOUND category){
		// With no saved volume DataGame.getF returns 1, full volume.
		lstAudioSource [0].PlayOneShot (lstAudioClip [(int)category], DataGame.getF ("DATA_SOUND"));
	}
	public void PlayMusic(CATEGORYSOUND category, int channel){
		AudioSource source = lstAudioSource [channel];
		// The clip is chosen by enum position, so lstAudioClip must follow CATEGORYSOUND's order.
		source.clip = lstAudioClip [(int)category];
		source.loop = true;
		source.volume = DataGame.getF ("DATA_MUSIC");
		source.Play ();
	}
	public void PauseMusic(int channel){
		lstAudioSource [channel].Pause ();
	}
	public void ResumeMusic(int channel){
		lstAudioSource [channel].volume = DataGame.getF ("DATA_MUSIC");
		lstAudioSource [channel].UnPause ();
	}
}
