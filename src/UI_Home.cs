/*
 * A home-scene singleton that gives access to the main panel and the pet shop panel.
 */
using UnityEngine;

public class UI_Home : MonoBehaviour {

	public static UI_Home instance;

	public PanelMain panelMain;

	public ShopPetPanel panelShopPet;
	void Awake(){
		instance = this;
	}
}
