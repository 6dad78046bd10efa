using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Saved game data on PlayerPrefs; the owned pets are one saved string of pet ids.
/// </summary>
public class DataGame {
	const string KEY_INVENTORY_PET = "DATA_INVENTORY_PET";

	public static int getI(string key){
		return PlayerPrefs.GetInt (key, 0);
	}
	public static void setI(string key, int value){
		PlayerPrefs.SetInt (key, value);
	}
	// The only float keys are the volumes, full until set.
	public static float getF(string key){
		return PlayerPrefs.GetFloat (key, 1);
	}
	public static void setF(string key, float value){
		PlayerPrefs.SetFloat (key, value);
	}
	// With nothing saved the player owns one pet, id 0.
	public static List<ItemPetGroundDTO> getInventoryPet(){
		List<ItemPetGroundDTO> lstPet = new List<ItemPetGroundDTO> ();
		foreach (string id in PlayerPrefs.GetString (KEY_INVENTORY_PET, "0").Split (',')) {
			ItemPetGroundDTO pet = new ItemPetGroundDTO ();
			pet.id = int.Parse (id);
			lstPet.Add (pet);
		}
		return lstPet;
	}
	public static void AddInventoryPet(int id){
		PlayerPrefs.SetString (KEY_INVENTORY_PET, PlayerPrefs.GetString (KEY_INVENTORY_PET, "0") + "," + id);
	}
}
