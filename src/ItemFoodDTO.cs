/*
 * Food record that defaults to an empty name, category -1 and number 0; ToString then gives
 * name=,id=-1,num=0.
 */
using UnityEngine;

public class ItemFoodDTO
{

    public  int number;
    public string name = string.Empty;
    public int IDCategory = -1;
    public override string ToString()
    {
        return string.Format("name={0},id={1},num={2}", name, IDCategory, number);
    }
}
