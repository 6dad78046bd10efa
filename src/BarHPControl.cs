/*
 * Keeps one floating health bar per menu pet, keyed by the pet GameObject's instance ID.
 * ReloadBarHP builds bars only for players past those already handled, so it can run again after a
 * pet is added. ReloadBarHPUpdate and GetBarHPValue find a bar by a linear search on that ID. The
 * static instance is set in Awake, so callers must run after it.
 */
using UnityEngine;
using System.Collections.Generic;
using Assets.SimpleAndroidNotifications;

public class BarHPControl : MonoBehaviour
{

    public static BarHPControl instance;

    public GameObject barHPitem;
    //Max Player limit 13

    int indexHpCurrent = 0;
    List<BarHPItem> lstBarHP = new List<BarHPItem>();

    // Use this for initialization
    void Awake()
    {
        instance = this;
    }

    public void ReloadBarHP(List<GameObject> lstPlayer, List<ItemPetGroundDTO> lstpet)
    {
        // Starts at the count already handled. lstPlayer[i] is paired with lstpet[i] by index, so
        // lstpet must be at least as long as lstPlayer.
        for (int i = indexHpCurrent; i < lstPlayer.Count; i++)
        {
            indexHpCurrent += 1;
            GameObject objUIBar = Instantiate(barHPitem.gameObject, lstPlayer[i].transform.position, Quaternion.identity) as GameObject;
            objUIBar.SetActive(true);
            objUIBar.GetComponent<LookatToCamera>().tranPos = lstPlayer[i].transform;
            D.Log("lstPlayer [i].GetInstanceID () " + lstPlayer[i].GetInstanceID());
            objUIBar.GetComponent<LookatToCamera>().barHPItem.CreateBarHP(lstpet[i].hp, 1, lstPlayer[i].GetInstanceID());
            lstBarHP.Add(objUIBar.GetComponent<LookatToCamera>().barHPItem);
        }



    }

    public void ReloadBarHPUpdate(float valueUpdate, int instanceIDObject)
    {
        for (int i = 0; i < lstBarHP.Count; i++)
        {
            if (lstBarHP[i].instanceIDPlayer == instanceIDObject)
            {
                lstBarHP[i].CreateBarHP(valueUpdate, 1, instanceIDObject);
                break;
            }
        }
    }

    public float GetBarHPValue(int instanceIDObject)
    {
        for (int i = 0; i < lstBarHP.Count; i++)
        {
            if (lstBarHP[i].instanceIDPlayer == instanceIDObject)
            {
                return lstBarHP[i].hpCurrent;
            }
        }
        // A missing ID also reads as 0, the same as an empty bar.
        return 0;
    }
}
