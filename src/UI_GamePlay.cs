using UnityEngine;

/// <summary>
/// Singleton giving scenes access to the gameplay panels.
/// </summary>
public class UI_GamePlay : MonoBehaviour {

	public static UI_GamePlay instance;

	public PanelGameMain panelGameMain;
	public PanelGameOver panelGameOver;
	public PanelPause panelPauseGame;

	void Awake(){
		instance = this;
	}
}
