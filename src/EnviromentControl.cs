/*
 * Recycles scenery pieces along x at 120-unit spacing. indexEnviromentCurrent picks the list entry
 * and wraps to 0, while numberEnviromentCurrent keeps counting and sets the position.
 */
using UnityEngine;
using System.Collections.Generic;

public class EnviromentControl : MonoBehaviour
{

    public static EnviromentControl instance;


    public List<EnviromentObject> lstEnviromentObj = new List<EnviromentObject>();

    int indexEnviromentCurrent = 1;
    int numberEnviromentCurrent = 1;


    float distanceEnviroment = 120;

    Vector3 posReload = Vector3.zero;
    void Awake()
    {
        instance = this;
    }

    // Use this for initialization
    void Start()
    {
        numberEnviromentCurrent = indexEnviromentCurrent;
    }


    public void CreateNewEnviroment()
    {
        indexEnviromentCurrent++;
        numberEnviromentCurrent++;
        if (indexEnviromentCurrent >= lstEnviromentObj.Count)
        {
            indexEnviromentCurrent = 0;
        }
        // Example: both counters start at 1. With three pieces, the first call places entry 2 at x
        // 240, and the second call wraps to entry 0 at x 360.
        posReload.Set(distanceEnviroment * numberEnviromentCurrent, 0, 0);
        lstEnviromentObj[indexEnviromentCurrent].ReloadPosition(posReload);
    }
}
