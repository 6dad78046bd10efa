/*
 * One shop slot. SetValue stores the pet entry and shows its price and avatar. A click opens a
 * yes/no dialog whose yes callback is ActionYesBuyItem.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ShopPetItem : MonoBehaviour, IPointerClickHandler
{

    public ShopPetPanel shopPetPanel;
    public Text txtPrice;
    public Image avatar;
    ShopPetDTO shoppetDTO;
    // Use this for initialization
    void Start()
    {

    }

    public void SetValue(ShopPetDTO shoppetDTO)
    {
        this.shoppetDTO = shoppetDTO;
        txtPrice.text = shoppetDTO.price.ToString();
        avatar.sprite = shoppetDTO.sprite;
    }

    #region IPointerClickHandler implementation
    public void OnPointerClick(PointerEventData eventData)
    {
        LoadingControl.instance.ShowYesNo(ActionYesBuyItem, "Do you want have pet " + shoppetDTO.name + " with " + shoppetDTO.price + " pet point");
        SoundControl.instance.PlaySoundFX(CATEGORYSOUND.FX_ButtonClick);
    }
    #endregion
    void ActionYesBuyItem()
    {
        // Checked when the player confirms: on success the price comes out of DATA_GOLD and
        // MAX_PLAYER rises by one.
        if (DataGame.getI("DATA_GOLD") >= shoppetDTO.price)
        {
            DataGame.setI("DATA_GOLD", DataGame.getI("DATA_GOLD") - shoppetDTO.price);
            DataGame.setI("MAX_PLAYER", DataGame.getI("MAX_PLAYER") + 1);
            UI_Home.instance.panelMain.UpdatePetPoint();
            // Added to the inventory before ReloadPetGameMenu, so that call finds the new entry
            // and spawns only it.
            DataGame.AddInventoryPet(shoppetDTO.id);
            GameMenuManager.instance.playerMenu.ReloadPetGameMenu();
            SoundControl.instance.PlaySoundFX(CATEGORYSOUND.FX_SoundNotifiComplete);
        }
        else
        {
            // DATA_GOLD is left unchanged when it falls short.
            LoadingControl.instance.ShowMsg("Not enough pet point!");
            SoundControl.instance.PlaySoundFX(CATEGORYSOUND.FX_SoundNotifiUnComplete);
        }
    }
}
