/*
 * Records a bar's value and owner ID and draws the bar by scaling its first child's x to value
 * over max; with max 1, a value of 0.5 gives half width.
 */
using UnityEngine;

public class BarHPItem : MonoBehaviour
{
    public BarHPControl barHPControl;
    public int instanceIDPlayer;
    public float hpCurrent;

    /// <summary>
    /// Creates the bar HP.
    /// </summary>
    public void CreateBarHP(float fvalue, float maxvalue, int _instanceIDPlayer)
    {
        hpCurrent = fvalue;
        instanceIDPlayer = _instanceIDPlayer;
        gameObject.SetActive(true);
        transform.GetChild(0).localScale = new Vector3(fvalue / maxvalue, 1, 1);
    }
}
