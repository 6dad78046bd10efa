/*
 * Home screen panel: shows the stored DATA_GOLD as pet points, handles the play, leaderboard and
 * shop buttons with a click sound, and keeps each food slot's count in step with storage.
 * ReloadFood runs on start and again from FoodDragObject after a unit is taken. GameMenuManager
 * moves mImageDrag during a drag.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
public class PanelMain : MonoBehaviour
{
    public Text txtPetPoint;

    public FoodDragObject[] lstFoodObject;

  //  Food category
    public Image mImageDrag;


    List<ItemFoodDTO> lstItemFood = new List<ItemFoodDTO>();

    // Use this for initialization
    void Start()
    {
        UpdatePetPoint();
        ReloadFood();
    }

    public void UpdatePetPoint()
    {
        // Refreshed after a food reward and after a shop purchase, since both change DATA_GOLD.
        txtPetPoint.text = DataGame.getI("DATA_GOLD") + string.Empty;
    }

    public void ButtonPlay()
    {
		LoadingControl.instance.RunSceneAndLoading (Constraints.SCENE_GAMEPLAY);
        SoundControl.instance.PlaySoundFX(CATEGORYSOUND.FX_ButtonClick);
    }

    public void ButtonLeaderboard()
    {
        Plugin.GameServiceController.instance.ShowLeaderboardByID(0);
        SoundControl.instance.PlaySoundFX(CATEGORYSOUND.FX_ButtonClick);
    }

    public void ButtonShop()
    {
        UI_Home.instance.panelShopPet.Show();
        SoundControl.instance.PlaySoundFX(CATEGORYSOUND.FX_ButtonClick);
    }

    //Danh sach item
    public void ReloadFood()
    {
        // Each slot reads the stored count whose key suffix equals its IDFoodItem; slots with any
        // other ID are left unchanged.
        for (int i = 0; i < lstFoodObject.Length; i++)
        {
            if (lstFoodObject[i].IDFoodItem == 0)
            {
                lstFoodObject[i].ReloadNumber(DataGame.getI("Keyinventorycollectitem" + 0));
            }
            else if (lstFoodObject[i].IDFoodItem == 1)
            {
                lstFoodObject[i].ReloadNumber(DataGame.getI("Keyinventorycollectitem" + 1));
            }
            else if (lstFoodObject[i].IDFoodItem == 2)
            {
                lstFoodObject[i].ReloadNumber(DataGame.getI("Keyinventorycollectitem" + 2));
            }
        }
    }
}
