/*
 * Shows the model at index category and moves to pos; category must be a valid index into
 * lstModel.
 */
using UnityEngine;

public class FoodItemObject : MonoBehaviour
{

    public GameObject[] lstModel;

    int category = -1;

    public void CreateNewItem(Vector3 pos, int category)
    {
        this.category = category;
        lstModel[category].SetActive(true);
        transform.position = pos;
    }
}
