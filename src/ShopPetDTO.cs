/*
 * Serializable so shop entries can be filled in the inspector: name, pet id, avatar and price in
 * pet points.
 */
using UnityEngine;

[System.Serializable]
public class ShopPetDTO
{
    public string name;
    public int id;
    public Sprite sprite;
    public int price;
}
