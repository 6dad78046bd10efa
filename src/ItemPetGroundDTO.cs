/*
 * Pet inventory entry: PlayerMenu uses id to pick the model, and BarHPControl uses hp as the bar's
 * starting value.
 */
using UnityEngine;

public class ItemPetGroundDTO
{
    public int id;
    public float hp;
}
