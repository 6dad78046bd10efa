using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;


/// <summary>
/// A food slot in the menu; dragging the pointer out of it starts a drag of that food.
/// </summary>
public class FoodDragObject : MonoBehaviour, IPointerExitHandler
{

    public Text txtValue;
    public int IDFoodItem;
    int itemfoodNum;

    // Use this for initialization
    void Start()
    {

    }

    /// <summary>
    /// One unit is taken from storage the moment a pressed pointer leaves the slot, not on drop;
    /// a hover, or a drag already under way, takes nothing.
    /// </summary>
    public void OnPointerExit(PointerEventData eventData)
    {
        if (!Input.GetMouseButton(0) || Utils.CategoryFoodDrag != -1)
        {
            return;
        }
        switch (IDFoodItem)
        {
            case 0:
                // Storage keys are "Keyinventorycollectitem" plus the food ID; an empty slot
                // starts no drag and keeps CategoryFoodDrag as it was.
                if (DataGame.getI("Keyinventorycollectitem" + 0) > 0)
                {
                    Utils.CategoryFoodDrag = 0;
                    DataGame.setI("Keyinventorycollectitem" + 0, DataGame.getI("Keyinventorycollectitem" + 0) - 1);
                }
                break;
            case 1:
                if (DataGame.getI("Keyinventorycollectitem" + 1) > 0)
                {
                    Utils.CategoryFoodDrag = 1;
                    DataGame.setI("Keyinventorycollectitem" + 1, DataGame.getI("Keyinventorycollectitem" + 1) - 1);
                }
                break;
            case 2:
                if (DataGame.getI("Keyinventorycollectitem" + 2) > 0)
                {
                    Utils.CategoryFoodDrag = 2;
                    DataGame.setI("Keyinventorycollectitem" + 2, DataGame.getI("Keyinventorycollectitem" + 2) - 1);
                }
                break;
        }
        // Refreshes every slot's count after the spend.
        UI_Home.instance.panelMain.ReloadFood();
    }

    /// <summary>
    /// Reloads the number.
    /// </summary>
    public void ReloadNumber(int _itemfood)
    {
        itemfoodNum = _itemfood;
        txtValue.text = _itemfood + string.Empty;
    }
}
