/*
 * Spawns one menu pet per stored inventory entry at a random waypoint and passes all pets to
 * BarHPControl. petCurrentCreate counts the pets already made, so a call after a purchase adds
 * only the new one.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlayerMenu : MonoBehaviour
{

    public PlayerMenuObject playerObject;

    int petCurrentCreate = 0;
    List<GameObject> lstPlayerMenu = new List<GameObject>();
    public float speedMove = 5;
    // Use this for initialization
    void Start()
    {
        ReloadPetGameMenu();
    }

    public void ReloadPetGameMenu()
    {
        List<ItemPetGroundDTO> lstItemPet = DataGame.getInventoryPet();
        for (int i = petCurrentCreate; i < lstItemPet.Count; i++)
        {
            petCurrentCreate += 1;
            GameObject obj = Instantiate(playerObject.gameObject, PathMove.instance.getRandomPath(), Quaternion.identity) as GameObject;
            obj.transform.localScale = new Vector3(1, 1, 1);
            obj.GetComponent<PlayerMenuObject>().CreateNew(lstItemPet[i].id);
            lstPlayerMenu.Add(obj);
        }
        // lstPlayerMenu[i] is built from lstItemPet[i], and ReloadBarHP relies on that pairing.
        GameMenuManager.instance.barHpControl.ReloadBarHP(lstPlayerMenu, lstItemPet);
    }
}
