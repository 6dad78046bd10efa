/*
 * Spawns food at a ground point by cloning the foodItem template, activating the copy and telling
 * it which category model to show; every call makes a new copy.
 */
using UnityEngine;

public class FoodControl : MonoBehaviour
{

    public static FoodControl instance;

    public FoodItemObject foodItem;

    void Awake()
    {
        instance = this;
    }

    public void CreateNewItem(Vector3 pos, int category)
    {
        GameObject obj = Instantiate(foodItem.gameObject, pos, Quaternion.identity) as GameObject;
        obj.SetActive(true);
        obj.GetComponent<FoodItemObject>().CreateNewItem(pos, category);
    }
}
